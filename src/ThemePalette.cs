/*
 * Maps a ColorTheme value to four colors, fill, border, highlight and glow, and caches them in
 * fields. The constructor and SetTheme(value) both store the theme and then call the private
 * SetTheme. The getters therefore return the colors computed at the last change rather than
 * recomputing them.
 */
using System.Drawing;

/// <summary>
/// the colors of a scheme
/// </summary>
internal sealed class ThemePalette {
    #region Declaring
    #region Private
    private ColorTheme theme;
    private Color colFill;
    private Color colBorder;
    private Color colHighlight;
    private Color colGlow;
    #endregion
    #endregion
    #region Constructor
    /// <summary>
    /// The colors are filled here, so a value not handled in the switch leaves all four at the
    /// default empty Color.
    /// </summary>
    internal ThemePalette(ColorTheme enumTheme) {
        this.theme = enumTheme;
        SetTheme();
    }
    #endregion
    #region Get/Set Methods
    internal ColorTheme GetTheme() {
        return theme;
    }
    /// <summary>
    /// The field must be assigned first because the private SetTheme reads it; in this order the
    /// new theme's colors are the ones computed.
    /// </summary>
    internal void SetTheme(ColorTheme value) {
        theme = value;
        SetTheme();
    }
    internal Color GetFill() {
        return colFill;
    }
    internal Color GetBorder() {
        return colBorder;
    }
    internal Color GetHighlight() {
        return colHighlight;
    }
    internal Color GetGlow() {
        return colGlow;
    }
    #endregion
    #region Functions
    /// <summary>
    /// Each case sets all four colors with three-argument FromArgb, which gives full alpha 255. For
    /// Blue, fill is 191,223,247 and border is the darker 127,167,191. Highlight is 254,254,254 in
    /// every case.
    /// </summary>
    private void SetTheme() {
        switch (theme) {
            case ColorTheme.White:
                this.colFill = Color.FromArgb(239, 239, 239);
                this.colBorder = Color.FromArgb(223, 223, 223);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(239, 239, 239);
                break;
           case ColorTheme.Blue:
                this.colFill = Color.FromArgb(191, 223, 247);
                this.colBorder = Color.FromArgb(127, 167, 191);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(191, 223, 255);
                break;
            case ColorTheme.Red:
                this.colFill = Color.FromArgb(247, 191, 191);
                this.colBorder = Color.FromArgb(191, 127, 127);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(255, 191, 191);
                break;
            case ColorTheme.Yellow:
                this.colFill = Color.FromArgb(239, 239, 63);
                this.colBorder = Color.FromArgb(191, 191, 63);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(255, 255, 127);
                break;
            case ColorTheme.Green:
                this.colFill = Color.FromArgb(191, 247, 191);
                this.colBorder = Color.FromArgb(127, 191, 127);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(191, 255, 191);
                break;
            case ColorTheme.Pink:
                this.colFill = Color.FromArgb(255, 191, 239);
                this.colBorder = Color.FromArgb(199, 127, 183);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(255, 191, 239);
                break;
            case ColorTheme.Purple:
                this.colFill = Color.FromArgb(215, 191, 255);
                this.colBorder = Color.FromArgb(167, 127, 223);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(215, 191, 255);
                break;
            case ColorTheme.Gray:
                this.colFill = Color.FromArgb(191, 191, 191);
                this.colBorder = Color.FromArgb(128, 128, 128);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colGlow = Color.FromArgb(207, 207, 207);
                break;
            // For an unlisted value the colors stay as they were, so after SetTheme(value)
            // GetTheme reports the new value while the getters still return the previous theme's
            // colors.
            default:
                break;
        }
    }
    #endregion
}
