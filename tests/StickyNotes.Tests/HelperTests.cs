using System.Drawing;
using Xunit;

public class HelperTests
{
	[Fact]
	public void CreateFontBuildsEveryStyleCombinationInTheGivenSize()
	{
		for (int flags = 0; flags < 16; flags++)
		{
			FontStyle style = (FontStyle)flags;
			Font font = AppHelpers.CreateFont("DejaVu Sans", 14f, (flags & 1) != 0, (flags & 2) != 0, (flags & 4) != 0, (flags & 8) != 0, 128);
			Assert.Equal(style, font.Style);
			Assert.Equal(14f, font.Size);
		}
	}
}
