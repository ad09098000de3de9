/*
 * Supplies the colors a professional tool strip renderer paints with, derived from system colors
 * rather than fixed values. Many areas are three-stop gradients built from one system color: the
 * begin stop is lightened by 16 per channel, the middle is the color itself, and the end is
 * darkened by 16. This pattern is used for the tool strip background, the image margins and
 * pressed menu items. Highlights use a lightened system highlight, while borders, separators and
 * grips return system colors directly. Properties that are not overridden keep the base table's
 * colors.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;

/// <summary>
/// ツールストリップの配色クラス.
/// </summary>
public sealed class ToolStripColorTable : ProfessionalColorTable
{
	public ToolStripColorTable()
	{
	}

	/// <summary>
	/// With a ButtonFace of 240,240,240, the begin stop clamps to 255,255,255, the middle stays 240
	/// and the end is 224,224,224.
	/// </summary>
	public override Color ToolStripGradientBegin
	{
		get
		{
			return Lighten( SystemColors.ButtonFace );
		}
	}

	public override Color ToolStripGradientMiddle
	{
		get
		{
			return SystemColors.ButtonFace;
		}
	}

	public override Color ToolStripGradientEnd
	{
		get
		{
			return Darken( SystemColors.ButtonFace );
		}
	}

	public override Color ToolStripBorder
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	public override Color OverflowButtonGradientBegin
	{
		get
		{
			return SystemColors.Control;
		}
	}

	public override Color OverflowButtonGradientMiddle
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	public override Color OverflowButtonGradientEnd
	{
		get
		{
			return SystemColors.ControlDarkDark;
		}
	}

	public override Color ButtonCheckedGradientBegin
	{
		get
		{
			return SystemColors.ControlLight;
		}
	}

	public override Color ButtonCheckedGradientMiddle
	{
		get
		{
			return SystemColors.Control;
		}
	}

	public override Color ButtonCheckedGradientEnd
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	public override Color ButtonCheckedHighlight
	{
		get
		{
			return Lighten( SystemColors.Highlight );
		}
	}

	public override Color ButtonCheckedHighlightBorder
	{
		get
		{
			return SystemColors.Highlight;
		}
	}

	public override Color CheckBackground
	{
		get
		{
			return SystemColors.MenuBar;
		}
	}

	public override Color CheckPressedBackground
	{
		get
		{
			return Lighten( SystemColors.Highlight );
		}
	}

	public override Color CheckSelectedBackground
	{
		get
		{
			return SystemColors.MenuHighlight;
		}
	}

	public override Color ButtonPressedGradientBegin
	{
		get
		{
			return SystemColors.ControlLight;
		}
	}

	public override Color ButtonPressedGradientMiddle
	{
		get
		{
			return SystemColors.Control;
		}
	}

	public override Color ButtonPressedGradientEnd
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	public override Color ButtonPressedBorder
	{
		get
		{
			return SystemColors.MenuHighlight;
		}
	}

	public override Color ButtonPressedHighlight
	{
		get
		{
			return Lighten( SystemColors.Highlight );
		}
	}

	public override Color ButtonPressedHighlightBorder
	{
		get
		{
			return SystemColors.Highlight;
		}
	}

	/// <summary>
	/// base.ToolStripGradientBegin is the base table's own color, not the lightened override above.
	/// Hovered buttons therefore keep the base table's gradient, while the strip itself uses the
	/// system-derived one.
	/// </summary>
	public override Color ButtonSelectedGradientBegin
	{
		get
		{
			return base.ToolStripGradientBegin;
		}
	}

	public override Color ButtonSelectedGradientMiddle
	{
		get
		{
			return base.ToolStripGradientMiddle;
		}
	}

	public override Color ButtonSelectedGradientEnd
	{
		get
		{
			return base.ToolStripGradientEnd;
		}
	}

	public override Color ButtonSelectedBorder
	{
		get
		{
			return SystemColors.MenuHighlight;
		}
	}

	public override Color ButtonSelectedHighlight
	{
		get
		{
			return Lighten( SystemColors.Highlight );
		}
	}

	public override Color ButtonSelectedHighlightBorder
	{
		get
		{
			return SystemColors.Highlight;
		}
	}

	/// <summary>
	/// The menu strip uses a two-stop gradient from the plain menu bar color to its darkened form.
	/// </summary>
	public override Color MenuStripGradientBegin
	{
		get
		{
			return SystemColors.MenuBar;
		}
	}

	public override Color MenuStripGradientEnd
	{
		get
		{
			return Darken( SystemColors.MenuBar );
		}
	}

	public override Color ImageMarginGradientBegin
	{
		get
		{
			return Lighten( SystemColors.Control );
		}
	}

	public override Color ImageMarginGradientMiddle
	{
		get
		{
			return SystemColors.Control;
		}
	}

	public override Color ImageMarginGradientEnd
	{
		get
		{
			return Darken( SystemColors.Control );
		}
	}

	public override Color ImageMarginRevealedGradientBegin
	{
		get
		{
			return Lighten( SystemColors.Menu );
		}
	}

	public override Color ImageMarginRevealedGradientMiddle
	{
		get
		{
			return SystemColors.Menu;
		}
	}

	public override Color ImageMarginRevealedGradientEnd
	{
		get
		{
			return Darken( SystemColors.Menu );
		}
	}

	public override Color MenuItemPressedGradientBegin
	{
		get
		{
			return Lighten( SystemColors.MenuBar );
		}
	}

	public override Color MenuItemPressedGradientMiddle
	{
		get
		{
			return SystemColors.MenuBar;
		}
	}

	public override Color MenuItemPressedGradientEnd
	{
		get
		{
			return Darken( SystemColors.MenuBar );
		}
	}

	/// <summary>
	/// Selected menu items also take the base table's tool strip gradient and middle color, not
	/// this class's overrides.
	/// </summary>
	public override Color MenuItemSelectedGradientBegin
	{
		get
		{
			return base.ToolStripGradientBegin;
		}
	}

	public override Color MenuItemSelectedGradientEnd
	{
		get
		{
			return base.ToolStripGradientEnd;
		}
	}

	public override Color MenuItemSelected
	{
		get
		{
			return base.ToolStripGradientMiddle;
		}
	}

	public override Color SeparatorLight
	{
		get
		{
			return SystemColors.ControlLight;
		}
	}

	public override Color SeparatorDark
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	public override Color GripLight
	{
		get
		{
			return SystemColors.ControlLightLight;
		}
	}

	public override Color GripDark
	{
		get
		{
			return SystemColors.ControlDark;
		}
	}

	/// <summary>各成分に16を加えた明るい色を返す.</summary>
	private static Color Lighten( Color color )
	{
		// Each channel is raised by 16 and capped at 255; for example, 250 gives 255 and 100 gives
		// 116. The input's alpha is dropped, because the three-argument FromArgb always produces
		// an opaque color.
		int r = color.R +16;
		int g = color.G +16;
		int b = color.B +16;

		return Color.FromArgb(
		  (r) > (255) ? (255) : (r) ,
		  (g) > (255) ? (255) : (g) ,
		  (b) > (255) ? (255) : (b)
		);
	}

	/// <summary>各成分から16を引いた暗い色を返す.</summary>
	private static Color Darken( Color color )
	{
		// Each channel drops by 16 with a floor of 0; for example, 100 gives 84 and 10 gives 0. As
		// with Lighten, the result is opaque.
		int r = color.R > (16) ? color.R -16 : (0);
		int g = color.G > (16) ? color.G -16 : (0);
		int b = color.B > (16) ? color.B -16 : (0);

		return Color.FromArgb( r,g,b );
	}
}
