/*
 * Sets up a dialog with three group boxes, two sets of three radio buttons and a sample panel. The
 * constructor shows the application name in a sample label with a font named in StringTable, and
 * starts with Left alignment and the Top frame.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class AlignmentForm : DialogBaseForm
{
	private HorizontalAlignment horizontalAlignment;
	private NoteFrame frame;
	private IContainer components;
	private GroupBox groupBox1;
	private RadioButton radioButton1;
	private RadioButton radioButton2;
	private RadioButton radioButton3;
	private GroupBox groupBox2;
	private RadioButton radioButton4;
	private RadioButton radioButton5;
	private RadioButton radioButton6;
	private GroupBox groupBox3;
	private Panel panelSample;
	private Label labelSample;

	public AlignmentForm()
	{
		#region Designer generated code
		InitializeComponent();
		#endregion

		// Fill docking makes the sample label take up all of its parent container.
		labelSample.Dock = DockStyle.Fill;
		labelSample.Text = AppStrings.AppName;
		labelSample.Font = new Font(StringTable.amo(-1404632070), 9, FontStyle.Regular, GraphicsUnit.Point, 128);
		// These are the starting choices before the user changes anything.
		horizontalAlignment = HorizontalAlignment.Left;
		frame = NoteFrame.Top;
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if ( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

}
