/*
 * Shows a dialog with a caption and a custom-formatted date picker whose chosen value the caller
 * reads through GetSelectedDate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class DateTimePickerForm : DialogBaseForm
{
    private IContainer components = null;
    private Label captionLabel;
    private DateTimePicker datePicker;

    public DateTimePickerForm()
    {
        InitializeComponent();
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
        captionLabel = new Label();
        datePicker = new DateTimePicker();
        SuspendLayout();
        OkButton.Location = new Point(148, 65);
        OkButton.TabIndex = 3;
        CancelButton.Location = new Point(8, 65);
        CancelButton.TabIndex = 2;
        ContentView.Location = new Point(4, 57);
        ContentView.Size = new Size(228, 2);
        ContentView.TabIndex = 1;
        captionLabel.Location = new Point(8, 8);
        captionLabel.Name = StringTable.Get(-1404631338);
        captionLabel.Size = new Size(108, 20);
        captionLabel.TabIndex = 4;
        captionLabel.Text = StringTable.Get(-1404631359);
        captionLabel.TextAlign = ContentAlignment.MiddleLeft;
        datePicker.CustomFormat = StringTable.Get(-1404631302);
        datePicker.Format = DateTimePickerFormat.Custom;
        datePicker.Location = new Point(8, 28);
        datePicker.Name = StringTable.Get(-1404631501);
        datePicker.Size = new Size(220, 19);
        datePicker.TabIndex = 5;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(236, 101);
        Controls.Add(datePicker);
        Controls.Add(captionLabel);
        Name = StringTable.Get(-1404631516);
        Text = StringTable.Get(-1404631461);
        Controls.SetChildIndex(CancelButton, 0);
        Controls.SetChildIndex(OkButton, 0);
        Controls.SetChildIndex(ContentView, 0);
        Controls.SetChildIndex(captionLabel, 0);
        Controls.SetChildIndex(datePicker, 0);
        ResumeLayout(false);
    }

    internal DateTime GetSelectedDate()
    {
        // The custom format only affects display; the returned value keeps its full date and time.
        return datePicker.Value;
    }
}
