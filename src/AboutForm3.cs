/*
 * Shows a read-only rich-text box filled from a stored RTF string in a centered, resizable window
 * that hides itself instead of closing when the user dismisses it, so the same instance can be
 * shown again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class AboutForm3 : Form
{
    private static readonly string AboutRtf = StringTable.Get(-1404623778);
    private IContainer components = null;
    private RichTextBox contentBox;

    public AboutForm3()
    {
        InitializeComponent();
        Text = StringTable.Get(-1404623827);
        contentBox.ReadOnly = true;
        contentBox.Rtf = AboutRtf;
        StartPosition = FormStartPosition.CenterScreen;
        // Overrides the designer's 292x266 client size; the box is anchored on all four sides, so
        // it stretches with the window.
        Size = new Size(600, 494);
        FormClosing += AboutForm3_FormClosing;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is object))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        contentBox = new RichTextBox();
        SuspendLayout();
        contentBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        contentBox.BackColor = Color.White;
        contentBox.BorderStyle = BorderStyle.None;
        contentBox.Location = new Point(4, 4);
        contentBox.Name = StringTable.Get(-1404620242);
        contentBox.Size = new Size(284, 260);
        contentBox.TabIndex = 0;
        contentBox.Text = string.Empty;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(292, 266);
        Controls.Add(contentBox);
        Name = StringTable.Get(-1404620195);
        ShowIcon = false;
        Text = StringTable.Get(-1404620195);
        ResumeLayout(false);
    }

    private void AboutForm3_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing)
        {
            Hide();
            e.Cancel = true;  // this cancels the close event.
        }
    }
}
