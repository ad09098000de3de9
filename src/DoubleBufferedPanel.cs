/*
 * Panel that paints itself through an off-screen buffer. Its styles are set before
 * InitializeComponent runs, and difficulty starts at Grid.
 */
using System.Windows.Forms;

public sealed partial class DoubleBufferedPanel : Panel
{
	private System.ComponentModel.IContainer components;
	private Difficulty difficulty;

	public DoubleBufferedPanel()
	{
		// UserPaint, AllPaintingInWmPaint and DoubleBuffer send all drawing through a buffered
		// WM_PAINT to avoid flicker. ResizeRedraw repaints on each resize, and Selectable false
		// keeps focus away.
		SetStyle(ControlStyles.SupportsTransparentBackColor, true );
		SetStyle(ControlStyles.UserPaint, true );
		SetStyle(ControlStyles.DoubleBuffer, true );
		SetStyle(ControlStyles.AllPaintingInWmPaint, true );
		SetStyle(ControlStyles.ResizeRedraw, true );
		SetStyle(ControlStyles.Selectable, false );
		
		#region Designer generated code
		InitializeComponent();
		#endregion

		difficulty = Difficulty.Grid;
	}

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

}
