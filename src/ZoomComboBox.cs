/*
 * A combo box for a zoom percentage. Entering the box saves its text in Tag. Validating maps a
 * full-width percent sign to '%', restores the saved text for empty or non-digit input, and
 * otherwise clamps the number to 25..400 and rewrites it with a string-table suffix. The getters
 * parse the current text, stripping trailing '%' characters.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// ZoomComboBox クラス
/// </summary>
internal sealed class ZoomComboBox : ComboBox
{
    #region コンストラクター

    /// <summary>
    /// IME is disabled and the length is limited to four characters, so typed input stays short.
    /// The starting text comes from the string table.
    /// </summary>
    public ZoomComboBox()
    {
        InitializeComponent();
        ImeMode = ImeMode.Disable;
        MaxLength = 4;
        Text = StringTable.GetString(-1404615415);
    }

    #endregion

    #region プロセス

    #endregion

    #region プロパティー

    #endregion

    #region パブリック メソッド

    public int GetZoomPercent()
    {
        return ParseZoomText();
    }

    /// <summary>
    /// Clamped to 25..400 before display: 10 shows as 25 and 500 as 400.
    /// </summary>
    public void SetZoomPercent(int percent)
    {
        int value = percent;
        if (value < 25)
        {
            value = 25;
        }
        if (400 < value)
        {
            value = 400;
        }
        Text = value.ToString() + StringTable.GetString(-1404613708);
    }

    internal double GetZoomFactor()
    {
        // Percent divided by 100, so 150 gives 1.5.
        int percent = ParseZoomText();
        return Convert.ToDouble(percent) / 100.0;
    }

    #endregion

    #region フィールド

    private IContainer components;

    #endregion

    #region マネージ リソース

    /// <summary>
    /// Disposes the designer component container, if one exists, before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region コンポーネント デザイナ

    /// <summary>
    /// Wires up the Enter and Validating handlers that keep the text valid.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        Validating += new CancelEventHandler(ZoomComboBox_Validating);
        Enter += new EventHandler(ZoomComboBox_Enter);
        ResumeLayout(false);
    }

    #endregion

    #region デフォルト メソッド

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
    }

    #endregion

    #region メソッド

    /// <summary>
    /// Skipped in design mode so the designer does not pick up the items. Otherwise it clears the
    /// list, adds six string-table entries and resets the text to the default.
    /// </summary>
    internal void LoadZoomItems()
    {
        if (DesignMode)
        {
            return;
        }
        Items.Clear();
        Items.Add(StringTable.GetString(-1404613700));
        Items.Add(StringTable.GetString(-1404613717));
        Items.Add(StringTable.GetString(-1404615415));
        Items.Add(StringTable.GetString(-1404613674));
        Items.Add(StringTable.GetString(-1404613668));
        Items.Add(StringTable.GetString(-1404613686));
        Text = StringTable.GetString(-1404615415);
    }

    private int ParseZoomText()
    {
        string text = Text.Trim();
        text = text.TrimEnd('%');
        // Only trailing '%' characters are removed. Any other non-digit text throws
        // FormatException.
        int value = Convert.ToInt32(text);
        return value;
    }
    #endregion

    #region イベント

    private void ZoomComboBox_Enter(object sender,EventArgs e)
    {
        // Keeps the text as it was on entry, so invalid input can be rolled back.
        Tag = Text;
    }

    private void ZoomComboBox_Validating(object sender,CancelEventArgs e)
    {
        string text = Text.Trim();
        // A full-width percent sign is mapped to ASCII before trimming, so input such as "150％" is
        // accepted.
        text = text.Replace('％','%');
        text = text.TrimEnd('%');

        // 数値の検査
        bool isNumeric = true;
        // Only ASCII digits pass, so a sign, an inner space or a decimal point rejects the input.
        foreach (char character in text.ToCharArray())
        {
            if ((character < '0') || ('9' < character))
            {
                isNumeric = false;
                break;
            }
        }
        if (false == isNumeric)
        {
            // Restores the text saved by the Enter handler.
            Text = Tag.ToString();
            return;
        }

        // 空の検査
        if (text.Equals(string.Empty))
        {
            Text = Tag.ToString();
            return;
        }

        {
            // At most four digits, so the value always fits in an int: "1000" becomes 400 and "5"
            // becomes 25.
            int value = Convert.ToInt32(text);
            if (value < 25)
            {
                value = 25;
            }
            if (400 < value)
            {
                value = 400;
            }
            Text = value.ToString() + StringTable.GetString(-1404613708);
        }
    }

    #endregion
}
