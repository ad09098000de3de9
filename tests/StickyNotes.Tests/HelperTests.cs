/*
 * Checks that AppHelpers.CreateFont turns its four flags into the matching FontStyle at the given
 * size, and that DeserializeXml can read a file another stream holds open.
 */
using System.Drawing;
using System.IO;
using Xunit;

public class HelperTests
{
	[Fact]
	public void CreateFontBuildsEveryStyleCombinationInTheGivenSize()
	{
		for (int flags = 0; flags < 16; flags++)
		{
			FontStyle style = (FontStyle)flags;
			// Bits 1, 2, 4 and 8 are bold, italic, underline and strikeout, the same values as
			// FontStyle, so flags 5 must give Bold | Underline.
			Font font = AppHelpers.CreateFont("DejaVu Sans", 14f, (flags & 1) != 0, (flags & 2) != 0, (flags & 4) != 0, (flags & 8) != 0, 128);
			Assert.Equal(style, font.Style);
			Assert.Equal(14f, font.Size);
		}
	}

	[Fact]
	public void DeserializeXmlReadsAFileThatOthersHoldOpenForReading()
	{
		string path = Path.GetTempFileName();
		AppHelpers.SerializeXml(path, new[] { "a", "b" });
		// The other stream allows only read sharing, so DeserializeXml must open the file for
		// reading only.
		using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
			Assert.Equal(new[] { "a", "b" }, (string[])AppHelpers.DeserializeXml(path, typeof(string[])));
		}
		File.Delete(path);
	}
}
