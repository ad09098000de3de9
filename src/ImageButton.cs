using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// a button that shows an image and does not take the focus
/// </summary>
public sealed class ImageButton : Button{
    #region Declaring
    private IContainer components;
    private ImageList imlImages;
    #endregion
    #region constructor

    /// <summary>
    /// initialization
    /// </summary>
    public ImageButton() {
        // Turning off Selectable keeps the button from taking focus when clicked, so focus stays
        // on the control that had it.
        SetStyle(ControlStyles.Selectable, false);
        InitializeComponent();
        // This must follow InitializeComponent, because the image list is only filled there.
        Image = imlImages.Images[0];
    }

    /// <summary>
    /// Overrides dispose to clean up the component list
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
    #endregion
    #region Component Designer generated code
    private void InitializeComponent() {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageButton));
        this.imlImages = new ImageList(this.components);
        this.SuspendLayout();
        // 
        // imlImages
        // 
        this.imlImages.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.amo(-1404627315));
        this.imlImages.TransparentColor = Color.Transparent;
        this.imlImages.Images.SetKeyName(0, StringTable.amo(-1404618792));
        this.ResumeLayout(false);
    }
    #endregion
}
