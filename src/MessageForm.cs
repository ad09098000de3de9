/*
 * Shows a topmost, fixed-size dialog with a system icon, a long message, an OK button and a link
 * that launches a target read from the string table. OnLoad builds the message text itself and
 * reads the icon set through SetMessageIcon once, so the icon must be set before the form loads. A
 * failed launch from the link is reported through the shared error helper instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class MessageForm : BaseForm {

	private string messageText;

	private MessageBoxIcon messageIcon;

	private IContainer components;

	private Button okButton;

	private Label messageLabel;

	private Panel iconPanel;

	private TwoToneDivider divider;

	private LinkLabel linkLabel;

	public MessageForm() {

		InitializeComponent();

		Text = AppStrings.AppName;

		TopMost = true;
		StartPosition = FormStartPosition.CenterScreen;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;

		// Overrides the 514×148 client size set by InitializeComponent.
		Size = new Size(450, 250);

		linkLabel.Text = AppStrings.AppName + StringTable.GetString(-1404614000);
	}

	public string GetMessageText() {
		return messageText;
	}

	public void SetMessageText(string text) {
		messageText = text;
	}

	public MessageBoxIcon GetMessageIcon() {
		return messageIcon;
	}

	public void SetMessageIcon(MessageBoxIcon icon) {
		messageIcon = icon;
	}

	protected override void OnLoad(EventArgs e) {

		if(this.DesignMode) {
			return;
		}

		base.OnLoad(e);

		// Replaces any text given through SetMessageText, so the label always shows the built
		// text.
		messageText = AppStrings.BuildLongText();

		messageLabel.Text = messageText;

		AcceptButton = okButton;
		okButton.DialogResult = DialogResult.OK;

		iconPanel.BackgroundImageLayout = ImageLayout.Center;

		// Hand, Exclamation and Asterisk share values with Error, Warning and Information, so
		// those are covered too; every other icon, including None and Question, falls back to
		// Information.
		switch(messageIcon) {

			case MessageBoxIcon.Hand:
				iconPanel.BackgroundImage = SystemIcons.Error.ToBitmap();
				break;

			case MessageBoxIcon.Exclamation:
				iconPanel.BackgroundImage = SystemIcons.Exclamation.ToBitmap();
				break;

			case MessageBoxIcon.Asterisk:
				iconPanel.BackgroundImage = SystemIcons.Information.ToBitmap();
				break;

			default:
				iconPanel.BackgroundImage = SystemIcons.Information.ToBitmap();
				break;
		}
	}

	private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		OpenLink();
	}

	private void OpenLink() {
		try {
			System.Diagnostics.Process.Start(StringTable.amo(-1404623020));
		}
		catch(Exception ex) {
			AppHelpers.ShowError(this, ex);
		}
	}

	protected override void Dispose(bool disposing) {

		if(disposing) {

			if(components != null) {
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent() {

		okButton = new Button();

		messageLabel = new Label();
		iconPanel = new Panel();
		divider = new TwoToneDivider();

		linkLabel = new LinkLabel();

		SuspendLayout();

		#region okButton

		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.Location = new Point(426, 111);
		okButton.Name = StringTable.GetString(-1404627418);
		okButton.Size = new Size(80, 28);
		okButton.TabIndex = 0;
		okButton.Text = StringTable.GetString(-1404632708);
		okButton.UseVisualStyleBackColor = true;

		#endregion

		#region messageLabel

		messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		messageLabel.Location = new Point(56, 16);
		messageLabel.Name = StringTable.GetString(-1404632821);
		messageLabel.Size = new Size(446, 76);
		messageLabel.TabIndex = 2;

		#endregion

		#region iconPanel

		iconPanel.Location = new Point(12, 12);
		iconPanel.Name = StringTable.GetString(-1404632807);
		iconPanel.Size = new Size(32, 32);
		iconPanel.TabIndex = 1;

		#endregion

		#region divider

		divider.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		divider.Location = new Point(8, 103);
		divider.Name = StringTable.GetString(-1404627390);
		divider.Size = new Size(498, 2);
		divider.TabIndex = 3;
		divider.TabStop = false;

		#endregion

		#region linkLabel

		linkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		linkLabel.Location = new Point(12, 111);
		linkLabel.Name = StringTable.GetString(-1404614015);
		linkLabel.Size = new Size(168, 28);
		linkLabel.TabIndex = 4;
		linkLabel.TabStop = true;
		linkLabel.Text = StringTable.GetString(-1404613965);
		linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);

		#endregion

		AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(514, 148);

		Controls.Add(linkLabel);
		Controls.Add(divider);
		Controls.Add(iconPanel);
		Controls.Add(messageLabel);
		Controls.Add(okButton);

		FormBorderStyle = FormBorderStyle.FixedDialog;
		HelpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);
		Name = StringTable.GetString(-1404613956);
		HelpProvider.SetShowHelp(this, true);

		ResumeLayout(false);
	}
}
