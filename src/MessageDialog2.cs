/*
 * Presents a topmost, centered message dialog with a system icon; its message, icon and button
 * style are set through the setters before it is shown. OnLoad applies them once: the text goes to
 * the label, the icon value picks a system bitmap, and the button style picks which pair of
 * captions the OkButton and CancelButton controls get.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class MessageDialog2 : DialogBaseForm
{
    private IContainer components = null;
    private Panel iconPanel;
    private Label messageLabel;
    private string message;
    private MessageBoxButtons buttons;
    private MessageBoxIcon icon;

    public MessageDialog2()
    {
        InitializeComponent();
        Text = AppStrings.AppName;
        TopMost = true;
        StartPosition = FormStartPosition.CenterScreen;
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
        SuspendLayout();
        OkButton.Location = new Point(204, 87);
        CancelButton.Location = new Point(8, 87);
        ContentView.Location = new Point(4, 79);
        iconPanel.Location = new Point(12, 12);
        iconPanel.Name = StringTable.Get(-1404632807);
        iconPanel.Size = new Size(32, 32);
        iconPanel.TabIndex = 4;
        messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        messageLabel.Location = new Point(56, 12);
        messageLabel.Name = StringTable.Get(-1404632821);
        messageLabel.Size = new Size(224, 56);
        messageLabel.TabIndex = 3;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(292, 123);
        Controls.Add(iconPanel);
        Controls.Add(messageLabel);
        Name = StringTable.Get(-1404632776);
        Text = StringTable.Get(-1404632776);
        Controls.SetChildIndex(CancelButton, 0);
        Controls.SetChildIndex(OkButton, 0);
        Controls.SetChildIndex(ContentView, 0);
        Controls.SetChildIndex(messageLabel, 0);
        Controls.SetChildIndex(iconPanel, 0);
        ResumeLayout(false);
    }

    public string GetMessage()
    {
        return message;
    }

    public void SetMessage(string value)
    {
        message = value;
    }

    public MessageBoxButtons GetButtons()
    {
        return buttons;
    }

    public void SetButtons(MessageBoxButtons value)
    {
        buttons = value;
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
    /// Reads the stored settings only at load time, so setter calls made later do not update the
    /// dialog; in design mode it returns before base.OnLoad.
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
        // The icon values alias each other: Hand covers Error and Stop, Exclamation covers
        // Warning, and Asterisk covers Information, while every other value shows the information
        // icon.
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
        MessageBoxButtons buttons = GetButtons();
        // Only YesNo is singled out; OK, OKCancel, YesNoCancel and the rest all take the second
        // pair of captions.
        if (buttons == MessageBoxButtons.YesNo)
        {
            CancelButton.Text = StringTable.Get(-1404632748);
            OkButton.Text = StringTable.Get(-1404632757);
        }
        else
        {
            CancelButton.Text = StringTable.Get(-1404632708);
            OkButton.Text = StringTable.Get(-1404632731);
        }
    }
}
