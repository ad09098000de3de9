/// <summary>
/// A dialog lets the user pick or type a date/time format string and shows live how a fixed sample
/// DateTime looks in it. On Load the combo box is filled with preset formats from StringTable and
/// the first is selected. Every selection change or text edit then routes through UpdateDateTime,
/// which renders the preview. It enables the inherited OK button only while DateTime.ToString
/// accepts the format. GetSelectedText reports the combo box's current text, so callers read the
/// chosen format from there.
/// </summary>
public sealed class DateFormatForm : DialogBaseForm
{
    /// <summary>
    /// The value formatted for the preview. SetSelectedDate replaces it, but the preview only
    /// changes on the next combo box event.
    /// </summary>
    private System.DateTime selectedDate;
    /// <summary>
    /// Cached copy of the chosen format, refreshed from the combo box each time GetSelectedText
    /// runs.
    /// </summary>
    private string selectedText;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelFormat;
    private System.Windows.Forms.ComboBox comboBoxFormat;
    private System.Windows.Forms.GroupBox groupBoxPreview;
    private System.Windows.Forms.Panel panelPreview;
    private System.Windows.Forms.Label labelPreview;

    public DateFormatForm()
    {
        InitializeComponent();

        // The sample uses two-digit day, month, hour and second values, so a format such as
        // yyyy/MM/dd HH:mm:ss previews as 2222/02/02 22:02:02.
        this.selectedDate = new System.DateTime(2222, 02, 02, 22, 02, 02);
        // Filling the panel overrides the location and size the designer gives the preview label,
        // so the text stays centred inside the silver border.
        this.labelPreview.Dock = System.Windows.Forms.DockStyle.Fill;

        this.Load += new System.EventHandler(this.DateFormatForm_Load);
        // A pick from the list and free typing both re-render the preview, so an edited format is
        // validated keystroke by keystroke.
        this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFormat_SelectedIndexChanged);
        this.comboBoxFormat.TextChanged += new System.EventHandler(this.ComboBoxFormat_TextChanged);
    }

    internal System.DateTime GetSelectedDate()
    {
        return selectedDate;
    }
    internal void SetSelectedDate(System.DateTime value)
    {
        selectedDate = value;
    }
    /// <summary>
    /// Returns the combo box text at the moment of the call. A value stored earlier through
    /// SetSelectedText is overwritten here and never returned.
    /// </summary>
    internal string GetSelectedText()
    {
        selectedText = this.comboBoxFormat.Text;
        return selectedText;
    }
    internal void SetSelectedText(string value)
    {
        selectedText = value;
    }

    private void DateFormatForm_Load(object sender, System.EventArgs e)
    {
        // Skips filling the list inside the forms designer, where StringTable lookups and the
        // preview are not wanted.
        if (this.DesignMode) return;

        // Clearing first keeps designer-set or earlier items out of the preset list.
        this.comboBoxFormat.Items.Clear();
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631480));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631302));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631143));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631122));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631065));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631286));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631213));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631178));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631905));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631882));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631892));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631865));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631811));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631827));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404632061));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404632013));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404632031));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631994));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631945));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631954));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631654));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631665));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631640));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631591));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631568));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631579));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631802));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631753));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631762));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631718));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631739));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631693));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631681));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404631701));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404630374));
        this.comboBoxFormat.Items.Add(StringTable.GetString(-1404630400));
        // Moving from index -1 to 0 fires SelectedIndexChanged, so the preview is already rendered
        // once before the direct call below runs.
        this.comboBoxFormat.SelectedIndex = 0;

        UpdateDateTime();
    }
    private void ComboBoxFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        UpdateDateTime();
    }
    private void ComboBoxFormat_TextChanged(object sender, System.EventArgs e)
    {
        UpdateDateTime();
    }

    /// <summary>
    /// DateTime.ToString throws FormatException for a custom format it cannot parse. The catch
    /// warns and disables OK, so an invalid format can't be confirmed; the next valid edit
    /// re-enables it. An empty format does not throw, because ToString treats it like the general
    /// "G" format.
    /// </summary>
    private void UpdateDateTime()
    {
        try
        {
            string format = this.comboBoxFormat.Text;
            string str = this.selectedDate.ToString(format);

            this.labelPreview.Text = str;

            this.OkButton.Enabled = true;
        }
        catch
        {
            AppHelpers.ShowWarning(this, StringTable.GetString(-1404630388));
            this.OkButton.Enabled = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Besides its own controls, it moves the OK, Cancel and ContentView controls inherited from
    /// DialogBaseForm into this layout. It then brings each control to the front in turn with
    /// SetChildIndex(…, 0), so the last one moved ends up topmost.
    /// </summary>
    private void InitializeComponent()
    {
        this.labelFormat = new System.Windows.Forms.Label();
        this.comboBoxFormat = new System.Windows.Forms.ComboBox();
        this.groupBoxPreview = new System.Windows.Forms.GroupBox();
        this.panelPreview = new System.Windows.Forms.Panel();
        this.labelPreview = new System.Windows.Forms.Label();
        this.groupBoxPreview.SuspendLayout();
        this.panelPreview.SuspendLayout();
        this.SuspendLayout();
        this.OkButton.Location = new System.Drawing.Point(204, 156);
        this.OkButton.TabIndex = 5;
        this.CancelButton.Location = new System.Drawing.Point(8, 156);
        this.CancelButton.TabIndex = 4;
        this.ContentView.Location = new System.Drawing.Point(4, 148);
        this.ContentView.TabIndex = 3;
        this.labelFormat.Location = new System.Drawing.Point(8, 8);
        this.labelFormat.Name = StringTable.GetString(-1404630353);
        this.labelFormat.Size = new System.Drawing.Size(108, 20);
        this.labelFormat.TabIndex = 0;
        this.labelFormat.Text = StringTable.GetString(-1404630305);
        this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.comboBoxFormat.FormattingEnabled = true;
        this.comboBoxFormat.Location = new System.Drawing.Point(8, 28);
        this.comboBoxFormat.Name = StringTable.GetString(-1404630288);
        this.comboBoxFormat.Size = new System.Drawing.Size(272, 20);
        this.comboBoxFormat.TabIndex = 1;
        this.groupBoxPreview.Controls.Add(this.panelPreview);
        this.groupBoxPreview.Location = new System.Drawing.Point(12, 60);
        this.groupBoxPreview.Name = StringTable.GetString(-1404632888);
        this.groupBoxPreview.Size = new System.Drawing.Size(264, 80);
        this.groupBoxPreview.TabIndex = 2;
        this.groupBoxPreview.TabStop = false;
        this.groupBoxPreview.Text = StringTable.GetString(-1404632840);
        this.panelPreview.BackColor = System.Drawing.Color.Silver;
        this.panelPreview.Controls.Add(this.labelPreview);
        this.panelPreview.Location = new System.Drawing.Point(12, 24);
        this.panelPreview.Name = StringTable.GetString(-1404632853);
        this.panelPreview.Padding = new System.Windows.Forms.Padding(1);
        this.panelPreview.Size = new System.Drawing.Size(240, 44);
        this.panelPreview.TabIndex = 0;
        this.labelPreview.BackColor = System.Drawing.Color.White;
        this.labelPreview.Location = new System.Drawing.Point(12, 8);
        this.labelPreview.Name = StringTable.GetString(-1404633061);
        this.labelPreview.Size = new System.Drawing.Size(116, 30);
        this.labelPreview.TabIndex = 0;
        this.labelPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 192);
        this.Controls.Add(this.groupBoxPreview);
        this.Controls.Add(this.comboBoxFormat);
        this.Controls.Add(this.labelFormat);
        this.Name = StringTable.GetString(-1404630304);
        this.Text = StringTable.GetString(-1404630499);
        this.Controls.SetChildIndex(this.CancelButton, 0);
        this.Controls.SetChildIndex(this.OkButton, 0);
        this.Controls.SetChildIndex(this.ContentView, 0);
        this.Controls.SetChildIndex(this.labelFormat, 0);
        this.Controls.SetChildIndex(this.comboBoxFormat, 0);
        this.Controls.SetChildIndex(this.groupBoxPreview, 0);
        this.groupBoxPreview.ResumeLayout(false);
        this.panelPreview.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
