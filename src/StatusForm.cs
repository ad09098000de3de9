/*
 * Builds a dialog on DialogBaseForm with a status strip along the bottom, holding a progress bar
 * and a label that stretches to fill the remaining width. After designer setup the constructor
 * makes the dialog resizable and hides the progress bar. The getters hand out the strip items so
 * that callers can drive them directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class StatusForm : DialogBaseForm {
    private IContainer components;
    protected StatusStrip StatusBar;
    protected ToolStripStatusLabel StatusLabel;
    protected ToolStripProgressBar ProgressBar;
    private string statusText;

    public StatusForm() {
        InitializeComponent();
        FormBorderStyle = FormBorderStyle.Sizable;
        MaximizeBox     = true;
        MinimizeBox     = true;
        StatusLabel.TextAlign   = ContentAlignment.MiddleLeft;
        ProgressBar.Visible     = false;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        StatusBar = new StatusStrip();
        StatusLabel = new ToolStripStatusLabel();
        ProgressBar = new ToolStripProgressBar();
        StatusBar.SuspendLayout();
        SuspendLayout();
        OkButton.Location = new Point(204, 208);
        CancelButton.Location = new Point(8, 208);
        ContentView.Location = new Point(4, 200);
        StatusBar.Items.AddRange(new ToolStripItem[] { ProgressBar, StatusLabel });
        StatusBar.Location = new Point(0, 244);
        StatusBar.Name = StringTable.amo(-1404617689);
        StatusBar.Size = new Size(292, 22);
        StatusBar.TabIndex = 3;
        StatusBar.Text = StringTable.amo(-1404617689);
        StatusLabel.AutoSize = false;
        StatusLabel.Name = StringTable.amo(-1404617643);
        StatusLabel.Size = new Size(175, 17);
        StatusLabel.Spring = true;
        ProgressBar.Name = StringTable.amo(-1404617653);
        ProgressBar.Size = new Size(100, 16);
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(292, 266);
        Controls.Add(StatusBar);
        Name = StringTable.amo(-1404617629);
        Text = StringTable.amo(-1404617629);
        Controls.SetChildIndex(StatusBar, 0);
        Controls.SetChildIndex(CancelButton, 0);
        Controls.SetChildIndex(OkButton, 0);
        Controls.SetChildIndex(ContentView, 0);
        StatusBar.ResumeLayout(false);
        StatusBar.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Returns the cached field, not StatusLabel.Text, so text set directly on the label through
    /// GetStatusLabel is not reflected here.
    /// </summary>
    internal string GetStatusText() {
        return statusText;
    }

    internal void SetStatusText(string text) {
        statusText = text;
        StatusLabel.Text = statusText;
    }

    internal ToolStripStatusLabel GetStatusLabel() {
        return StatusLabel;
    }

    internal ToolStripProgressBar GetProgressBar() {
        return ProgressBar;
    }
}
