using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Base form for most of the dialogboxes
/// </summary>
public partial class BaseForm : Form
{
	private System.ComponentModel.IContainer components;

	protected internal System.Windows.Forms.HelpProvider HelpProvider;
	private System.Windows.Forms.Form parentForm;
	private Label lTempTitle = new Label();   // used for a temporary setup 


	public BaseForm()
	{
		#region Designer generated code

		//
		// Required for Windows Form Designer support
		//

		InitializeComponent();

		#endregion

		// This is set after InitializeComponent so it replaces the designer font. Child controls
		// that keep the default font inherit it.
		Font = new Font(StringTable.amo(-1404632344), 9, FontStyle.Regular, GraphicsUnit.Point, (Byte)(System.Byte)(128));
		// Opening help from this form shows the table of contents.
		HelpProvider.SetHelpNavigator( this, HelpNavigator.TableOfContents );

		ShowIcon = true;
		ShowInTaskbar = true;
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
