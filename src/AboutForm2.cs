using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The help->about dialog
/// </summary>
internal sealed partial class AboutForm2 : DialogBaseForm
{
	private IContainer components;
	private PictureBox pictureBox1;
	private Panel panel1;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label labelNotice;
	private System.Windows.Forms.Label labelName;
	private System.Windows.Forms.Label labelCopyright;
	private System.Windows.Forms.LinkLabel linkDev_Website;
	private System.Windows.Forms.LinkLabel linkUser_Website;

	public AboutForm2()
	{
		#region Designer generated code
		InitializeComponent();
		#endregion

		// The title comes from a StringTable format string, with the assembly version passed as
		// its format argument.
		this.Text = String.Format( StringTable.amo(-1404632426), getAssemblyVersion() );
		labelName.Text = getProductName();
		labelCopyright.Text = String.Format( StringTable.amo(-1404632399), getCopyright() );
		labelNotice.Text = getCompanyNotice();
		label1.Text = getCompanyName();

		// The handlers are attached after InitializeComponent, because the link labels exist only
		// once the designer code has run.
		linkUser_Website.LinkClicked += new LinkLabelLinkClickedEventHandler(linkUser_Website_LinkClicked);
		linkDev_Website.LinkClicked += new LinkLabelLinkClickedEventHandler(linkDev_Website_LinkClicked);
		
	}

	/// <summary>
	/// The designer components container is released only on an explicit Dispose; the finalizer
	/// path goes straight to the base class.
	/// </summary>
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
