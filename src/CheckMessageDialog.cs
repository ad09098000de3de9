/*
 * Presents a topmost, centered message dialog with a system icon and a checkbox. Callers set the
 * message and icon before the form loads; OnLoad copies them into the label and icon panel, and
 * ReadChecked afterwards reports whether the box was ticked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class CheckMessageDialog : DialogBaseForm
{
    private string message;
    private MessageBoxIcon icon;
    private bool isChecked;
    private IContainer components = null;
    private Panel iconPanel;
    private Label messageLabel;
    private CheckBox checkBox;

    public CheckMessageDialog()
    {
        InitializeComponent();
        Text = AppStrings.AppName;
        TopMost = true;
        StartPosition = FormStartPosition.CenterScreen;
    }

    public string GetMessage()
    {
        return message;
    }

    public void SetMessage(string value)
    {
        message = value;
    }

    public MessageBoxIcon GetIcon()
    {
        return icon;
    }

    public void SetIcon(MessageBoxIcon value)
    {
        icon = value;
    }

    /// <summary>
    /// The fields are read only here, so SetMessage or SetIcon calls made after the form has loaded
    /// do not change what is shown. In the designer the method returns early and skips base.OnLoad
    /// as well.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }
        base.OnLoad(e);
        messageLabel.Text = message;
        AcceptButton = CancelButton;
        CancelButton.DialogResult = DialogResult.OK;
        iconPanel.BackgroundImageLayout = ImageLayout.Center;
        // Error and Stop share Hand's value, Warning shares Exclamation's and Information shares
        // Asterisk's; None, Question and any other value fall through to the information icon.
        switch (icon)
        {
            case MessageBoxIcon.Hand:
                {
                    iconPanel.BackgroundImage = SystemIcons.Error.ToBitmap();
                    break;
                }

            case MessageBoxIcon.Exclamation:
                {
                    iconPanel.BackgroundImage = SystemIcons.Exclamation.ToBitmap();
                    break;
                }

            case MessageBoxIcon.Asterisk:
                {
                    iconPanel.BackgroundImage = SystemIcons.Information.ToBitmap();
                    break;
                }

            default:
                {
                    iconPanel.BackgroundImage = SystemIcons.Information.ToBitmap();
                    break;
                }
        }
    }

    internal bool ReadChecked()
    {
        // Reads the checkbox at call time and also caches the result in isChecked.
        isChecked = checkBox.Checked;
        return isChecked;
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
        iconPanel = new Panel();
        messageLabel = new Label();
        checkBox = new CheckBox();
        SuspendLayout();
        OkButton.Location = new Point(204, 87);
        OkButton.Text = StringTable.Get(-1404632757);
        CancelButton.Location = new Point(8, 87);
        CancelButton.Text = StringTable.Get(-1404632748);
        ContentView.Location = new Point(4, 79);
        iconPanel.Location = new Point(12, 12);
        iconPanel.Name = StringTable.Get(-1404632807);
        iconPanel.Size = new Size(32, 32);
        iconPanel.TabIndex = 4;
        messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        messageLabel.Location = new Point(56, 20);
        messageLabel.Name = StringTable.Get(-1404632821);
        messageLabel.Size = new Size(224, 20);
        messageLabel.TabIndex = 3;
        checkBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        checkBox.Location = new Point(56, 51);
        checkBox.Name = StringTable.Get(-1404631398);
        checkBox.Size = new Size(224, 20);
        checkBox.TabIndex = 5;
        checkBox.Text = StringTable.Get(-1404631419);
        checkBox.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(292, 123);
        Controls.Add(checkBox);
        Controls.Add(iconPanel);
        Controls.Add(messageLabel);
        Name = StringTable.Get(-1404632776);
        Text = StringTable.Get(-1404632776);
        Controls.SetChildIndex(CancelButton, 0);
        Controls.SetChildIndex(OkButton, 0);
        Controls.SetChildIndex(ContentView, 0);
        Controls.SetChildIndex(messageLabel, 0);
        Controls.SetChildIndex(iconPanel, 0);
        Controls.SetChildIndex(checkBox, 0);
        ResumeLayout(false);
    }
}
