using System.Windows.Forms;

public partial class DialogBaseForm
{
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.OkButton = new System.Windows.Forms.Button();
		this.CancelButton = new System.Windows.Forms.Button();
		this.ContentView = new TwoToneDivider();
		this.SuspendLayout();
		// 
		// OkButton
		// 
		this.OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.OkButton.Location = new System.Drawing.Point( 204, 87 );
		this.OkButton.Name = "OkButton";
		this.OkButton.Size = new System.Drawing.Size( 80, 28 );
		this.OkButton.TabIndex = 1;
		this.OkButton.Text = "OK";
		this.OkButton.Click += new System.EventHandler( this.OkButton_Click );
		// 
		// CancelButton
		// 
		this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.CancelButton.Location = new System.Drawing.Point( 8, 87 );
		this.CancelButton.Name = "CancelButton";
		this.CancelButton.Size = new System.Drawing.Size( 80, 28 );
		this.CancelButton.TabIndex = 0;
		this.CancelButton.Text = "キャンセル";
		this.CancelButton.Click += new System.EventHandler( this.CancelButton_Click );
		// 
		// ContentView
		// 
		this.ContentView.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.ContentView.Location = new System.Drawing.Point( 4, 79 );
		this.ContentView.Name = "ContentView";
		this.ContentView.Size = new System.Drawing.Size( 284, 2 );
		this.ContentView.TabIndex = 2;
		// 
		// DialogBaseForm
		// 
		this.AcceptButton = this.OkButton;
		base.CancelButton = this.CancelButton;
		this.ClientSize = new System.Drawing.Size( 292, 123 );
		this.Controls.Add( this.ContentView );
		this.Controls.Add( this.CancelButton );
		this.Controls.Add( this.OkButton );
		this.Name = "DialogBaseForm";
		this.ResumeLayout( false );
	}

	private void OkButton_Click( object sender, System.EventArgs e )
	{
		UxMethodOk();
	}

	private void CancelButton_Click( object sender, System.EventArgs e )
	{
		OnCancel();
	}

	/// <summary>
	/// The OK action: closes the dialog with OK once ValidatePaths agrees.
	/// </summary>
	protected void UxMethodOk()
	{
		if( !ValidatePaths() )
		{
			return;
		}
		DialogResult = DialogResult.OK;
		if( !Modal )
		{
			Close();
		}
	}

	/// <summary>
	/// Checked before the dialog accepts; false keeps it open.
	/// </summary>
	protected virtual bool ValidatePaths()
	{
		return true;
	}

	/// <summary>
	/// Runs when the cancel button is pressed; true when the dialog has handled it itself.
	/// </summary>
	protected virtual bool OnCancel()
	{
		return false;
	}
}
