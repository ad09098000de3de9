/*
 * Base for the dialogs: declares the OK and Cancel buttons and the content divider for subclasses,
 * and centres each dialog on screen.
 */
using System.Windows.Forms;
using System.ComponentModel;

public partial class DialogBaseForm : BaseForm
{

	/// <summary>
	/// The new modifier hides Form.CancelButton, so in subclasses this name is a button field, not
	/// the form property.
	/// </summary>
	protected new Button CancelButton;
	protected Button OkButton;
	protected TwoToneDivider ContentView;
	
	private IContainer components;


	public DialogBaseForm()
	{
		#region Designer generated code
		InitializeComponent();
		#endregion

		// Setup the basics for all the dialogs
		ShowIcon = true;
		ShowInTaskbar = true;
		StartPosition = FormStartPosition.CenterScreen;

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
