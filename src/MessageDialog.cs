/*
 * A topmost, centered message dialog with an icon and a single button. Callers set the text and
 * icon with SetMessage and SetIcon before showing it. OnLoad copies them into the label and icon
 * panel, so a change made after loading does not appear. The one button is the AcceptButton and
 * carries DialogResult.OK, so clicking it or pressing Enter closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

//==================================================================================
// メッセージダイアログクラス
//==================================================================================
public sealed class MessageDialog : BaseForm
{
	/// <summary>
	/// Disposed in Dispose when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer UmContainer = null;
	private System.Windows.Forms.Button UxCancel;
	private System.Windows.Forms.Label UxLabelMsg;
	private System.Windows.Forms.Panel UxPanel;
	private TwoToneDivider UxDivider;
	
	private string UcText;
	private System.Windows.Forms.MessageBoxIcon		UcIcon;

	//=================================================
	// コンストラクタ
	//=================================================
	public MessageDialog()
	{
		InitializeComponent();
		// The caption always comes from AppStrings.AppName.
		this.Text = AppStrings.AppName;
	
		//--- ダイアログの設定 ---//
		
		TopMost = true;
		StartPosition = FormStartPosition.CenterScreen;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
	}
	
	protected override void Dispose( bool disposing )
	{
		if( true == disposing )
		{
			if( null != UmContainer )
			{
				UmContainer.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		//--- コンポーネントの初期化 ---//
		
		this.UxCancel = new System.Windows.Forms.Button();
		this.UxLabelMsg = new System.Windows.Forms.Label();
		this.UxPanel = new System.Windows.Forms.Panel();
		this.UxDivider = new TwoToneDivider();
		
		this.SuspendLayout ();
		
		//--- キャンセルボタン ---//
		
		this.UxCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
		this.UxCancel.Location = new System.Drawing.Point (426, 111);
		this.UxCancel.Name = "cancel";
		this.UxCancel.Size = new System.Drawing.Size (80, 28);
		this.UxCancel.TabIndex = 0;
		this.UxCancel.Text = "キャンセル(&C)";
		this.UxCancel.UseVisualStyleBackColor = true;
		
		//--- メッセージ表示ラベル ---//

		this.UxLabelMsg.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
		this.UxLabelMsg.Location = new System.Drawing.Point (56, 16);
		this.UxLabelMsg.Name = "UxLabelMsg";
		this.UxLabelMsg.Size = new System.Drawing.Size (446, 76);
		this.UxLabelMsg.TabIndex = 1;

		//--- アイコンパネル ---//
		
		this.UxPanel.Location = new System.Drawing.Point (12, 12);
		this.UxPanel.Name = "UxPanel";
		this.UxPanel.Size = new System.Drawing.Size (32, 32);
		this.UxPanel.TabIndex = 2;
		
		//--- 区切り線 ---//
		
		this.UxDivider.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) );
		this.UxDivider.Location = new System.Drawing.Point (8, 103);
		this.UxDivider.Name = "UxDivider";
		this.UxDivider.Size = new System.Drawing.Size (498, 2);
		this.UxDivider.TabIndex = 3;
		this.UxDivider.TabStop = false;
		
		//--- フォームの設定 ---//
		
		this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size (514, 148);
		this.Controls.Add (this.UxDivider);
		this.Controls.Add (this.UxPanel);
		this.Controls.Add (this.UxLabelMsg);
		this.Controls.Add (this.UxCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "WaitDlg";
		this.ResumeLayout (false);
	}
	#endregion

	//=================================================
	// set/get
	//=================================================
	public string GetMessage()
	{
		return UcText;
	}
	public void SetMessage( string Vu_UcText )
	{
		UcText = Vu_UcText;
	}
	
	//=================================================
	// set/get
	//=================================================
	public MessageBoxIcon GetIcon()
	{
		return UcIcon;
	}
	public void SetIcon( System.Windows.Forms.MessageBoxIcon Vu_UcIcon )
	{
		UcIcon = Vu_UcIcon;
	}

	//=================================================
	// 初期化処理
	//=================================================
	protected override void OnLoad(System.EventArgs e)
	{
		//--- デザインモードのときは処理を打ち切る ---//
		
		if( true == this.DesignMode ){ return; }
		
		// In design mode the method returns before this call, so the Load event is not raised
		// there.
		base.OnLoad(e);
		
		//--- ラベル表示 ---//
		
		UxLabelMsg.Text = UcText;
		
		//--- ボタンの設定を行う ---//
		
		AcceptButton = UxCancel;
		// In a modal dialog, a button with a DialogResult closes the form with that result. As
		// AcceptButton, it is also clicked by Enter.
		UxCancel.DialogResult = DialogResult.OK;
		
		//--- アイコン表示の設定 ---//
		
		this.UxPanel.BackgroundImageLayout = ImageLayout.Center;
		// Hand and Stop have the same enum value as Error, and Exclamation the same as Warning.
		// Any other value, including None and Question, falls to the Information icon.
		switch( UcIcon )
		{
		case MessageBoxIcon.Error:		// MessageBoxIcon.Stop   MessageBoxIcon.Hand
			// ToBitmap makes a new bitmap on each load.
			this.UxPanel.BackgroundImage = System.Drawing.SystemIcons.Error.ToBitmap();
			break;
		case MessageBoxIcon.Warning:	// MessageBoxIcon.Exclamation
			this.UxPanel.BackgroundImage = System.Drawing.SystemIcons.Exclamation.ToBitmap();
			break;
		default:						// MessageBoxIcon.Information 
			this.UxPanel.BackgroundImage = System.Drawing.SystemIcons.Information.ToBitmap();
			break;
		}
	}
}
