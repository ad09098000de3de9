using System.Drawing;

/// <summary>
/// the colors of a scheme
/// </summary>
internal sealed class ThemePalette {
    #region Declaring
    #region Private
    private ColorTheme theme;
    private Color colSelection;
    private Color colBorder;
    private Color colHighlight;
    private Color colBackGround;
    #endregion
    #endregion
    #region Constructor
    /// <summary>
    /// Colours are filled at once, so a new palette is ready to read.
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
    /// Changing the theme reloads every colour, so the getters never mix two themes.
    /// </summary>
    internal void SetTheme(ColorTheme value) {
        theme = value;
        SetTheme();
    }
    /// <summary>
    /// Returns the selection colour as the fill.
    /// </summary>
    internal Color GetFill() {
        return colSelection;
    }
    internal Color GetBorder() {
        return colBorder;
    }
    internal Color GetHighlight() {
        return colHighlight;
    }
    /// <summary>
    /// Returns the background colour as the glow.
    /// </summary>
    internal Color GetGlow() {
        return colBackGround;
    }
    #endregion
    #region Functions
    /// <summary>
    /// Sets all four colours for the current theme. A value with no case leaves the colours as they
    /// were, which on first use means the default Color.
    /// </summary>
    private void SetTheme() {
        switch (theme) {
            case ColorTheme.White:
                this.colSelection = Color.FromArgb(239, 239, 239);
                this.colBorder = Color.FromArgb(223, 223, 223);
                // Every theme uses the same highlight, 254, 254, 254, just short of pure white.
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(239, 239, 239);
                break;
           case ColorTheme.Blue:
                this.colSelection = Color.FromArgb(191, 223, 247);
                this.colBorder = Color.FromArgb(127, 167, 191);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(191, 223, 255);
                break;
            case ColorTheme.Red:
                this.colSelection = Color.FromArgb(247, 191, 191);
                this.colBorder = Color.FromArgb(191, 127, 127);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(255, 191, 191);
                break;
            case ColorTheme.Yellow:
                this.colSelection = Color.FromArgb(239, 239, 63);
                this.colBorder = Color.FromArgb(191, 191, 63);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(255, 255, 127);
                break;
            case ColorTheme.Green:
                this.colSelection = Color.FromArgb(191, 247, 191);
                this.colBorder = Color.FromArgb(127, 191, 127);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(191, 255, 191);
                break;
            case ColorTheme.Pink:
                this.colSelection = Color.FromArgb(255, 191, 239);
                this.colBorder = Color.FromArgb(199, 127, 183);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(255, 191, 239);
                break;
            case ColorTheme.Purple:
                this.colSelection = Color.FromArgb(215, 191, 255);
                this.colBorder = Color.FromArgb(167, 127, 223);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(215, 191, 255);
                break;
            case ColorTheme.Gray:
                this.colSelection = Color.FromArgb(191, 191, 191);
                this.colBorder = Color.FromArgb(128, 128, 128);
                this.colHighlight = Color.FromArgb(254, 254, 254);
                this.colBackGround = Color.FromArgb(207, 207, 207);
                break;
            default:
                break;
        }
    }
    #endregion
}
