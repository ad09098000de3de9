using System.Drawing;
using System.Windows.Forms;

public partial class BaseForm
{
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.HelpProvider = new System.Windows.Forms.HelpProvider();
		this.SuspendLayout();
		// 
		// BaseForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 292, 266 );
		this.Name = "BaseForm";
		this.ResumeLayout( false );
	}

	/// <summary>
	/// Keeps the dialog that is open over this form; null when it has closed.
	/// </summary>
	internal void SetActiveDialog( Form dialog )
	{
		parentForm = dialog;
	}

	/// <summary>
	/// Opens the help's table of contents through the form's help provider.
	/// </summary>
	internal void ShowHelp()
	{
		Help.ShowHelp( this, HelpProvider.HelpNamespace, HelpNavigator.TableOfContents );
	}
}
