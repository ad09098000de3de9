/*
 * Checks how long note text is paginated and printed: NoteSettings sets up a
 * PrintSettingsComponent, Preview lays a PrintDialogForm's document out through a
 * PreviewPrintController to get one image per page, and HasInk looks for dark pixels in a band of
 * rows to show a header or footer was drawn. One test prints for real and reads back, with
 * pdftotext, the PDF that appears in the Personal folder's PDF subfolder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class PrintTests
{
	// Set up as DesktopNoteForm.PreparePrintSettings does, with a text of many lines.
	static PrintSettingsComponent NoteSettings(string text)
	{
		PrintSettingsComponent settings = new PrintSettingsComponent();
		settings.SetPrintFont(new Font("ＭＳ Ｐゴシック", 9, FontStyle.Regular, GraphicsUnit.Point, 128));
		settings.SetHeaderText(text);
		settings.SetHeaderLeft("Heading");
		settings.SetFooterCenter("FootCentre");
		settings.SetFooterText("Page");
		settings.SetAlignment(PrintFlag.Center);
		settings.SetFooterMargin(AppStrings.PrintMargin);
		settings.SetHeaderRight(AppStrings.PrintMargin);
		settings.SetBottomSpacing(AppStrings.PrintMargin);
		settings.SetLeftMargin(AppStrings.PrintMargin);
		settings.SetHeaderMargin(AppStrings.PrintMargin);
		settings.SetPageMargins(new Margins(AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin));
		return settings;
	}

	static string Lines(int count)
	{
		StringBuilder text = new StringBuilder();
		for (int i = 1; i <= count; i++)
		{
			text.AppendLine("line " + i);
		}
		return text.ToString();
	}

	// The pages as the print dialog lays them out, drawn by a preview controller.
	static PreviewPageInfo[] Preview(PrintDialogForm dialog)
	{
		PreviewPrintController controller = new PreviewPrintController();
		dialog.Document.PrintController = controller;
		dialog.Document.Print();
		return controller.GetPreviewPageInfo();
	}

	static bool HasInk(Image page, int top, int bottom)
	{
		// Rows from top to bottom - 1 are scanned across the full width; a pixel with brightness
		// under 0.5 counts as ink.
		Bitmap bitmap = new Bitmap(page);
		for (int y = top; y < bottom; y++)
		{
			for (int x = 0; x < bitmap.Width; x++)
			{
				if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
				{
					return true;
				}
			}
		}
		return false;
	}

	[Fact]
	public void PrintingALongTextWritesEveryPageWithItsHeadingToThePrinter()
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
		Directory.CreateDirectory(folder);
		// Files already present are noted, so only a new PDF counts.
		string[] before = Directory.GetFiles(folder, "*.pdf");
		NoteSettings(Lines(200)).PrintDocument();
		string pdf = null;
		// 300 polls at 200 ms wait about a minute for the PDF to appear, and one more second
		// passes before it is read.
		for (int i = 0; i < 300 && pdf == null; i++)
		{
			Thread.Sleep(200);
			foreach (string file in Directory.GetFiles(folder, "*.pdf"))
			{
				if (Array.IndexOf(before, file) < 0) { pdf = file; }
			}
		}
		Assert.NotNull(pdf);
		Thread.Sleep(1000);
		Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
		// pdftotext separates pages with form feeds; trailing ones are trimmed before splitting,
		// so 200 lines must give 4 pages, each with the heading.
		string[] pages = p.StandardOutput.ReadToEnd().TrimEnd('\f', '\n').Split('\f');
		p.WaitForExit();
		Assert.Equal(4, pages.Length);
		foreach (string page in pages)
		{
			Assert.Contains("Heading", page);
		}
		Assert.Contains("line 1\n", pages[0]);
	}

	[Fact]
	public void TheTextIsWrappedOverAsManyPagesAsItNeedsWithHeaderAndFooterOnEach()
	{
		PrintDialogForm dialog = new PrintDialogForm();
		dialog.SetPrintFont(new Font("ＭＳ ゴシック", 9F));
		dialog.SetHeaderText(Lines(200));
		dialog.SetHeaderLeft("Heading");
		dialog.SetFooterText("Page");
		dialog.SetPageMargins(new Margins(60, 60, 60, 60));
		PreviewPageInfo[] pages = Preview(dialog);
		// 200 lines in 9-point type with 60-unit margins must fill 3 pages, each with ink 60 to 75
		// pixels from the top and from the bottom.
		Assert.Equal(3, pages.Length);
		foreach (PreviewPageInfo page in pages)
		{
			Assert.True(HasInk(page.Image, 60, 75));
			Assert.True(HasInk(page.Image, page.Image.Height - 75, page.Image.Height - 60));
		}

		// 5000 characters with no line break must still wrap past one page; in landscape the 200
		// lines take 5 pages.
		dialog.SetHeaderText(new string('あ', 5000));
		Assert.True(Preview(dialog).Length > 1);
		dialog.SetHeaderText(Lines(200));
		dialog.SetLandscape(true);
		Assert.Equal(5, Preview(dialog).Length);
	}

	[Fact]
	public void AFileNameIsPrintedInPlaceOfTheText()
	{
		string file = Path.GetTempFileName();
		// Code page 932 is Shift JIS; once a file name is set, the file's 200 lines are printed
		// instead of the short text.
		File.WriteAllText(file, Lines(200), Encoding.GetEncoding(932));
		PrintDialogForm dialog = new PrintDialogForm();
		dialog.SetHeaderText("short");
		dialog.SetFileName(file);
		Assert.True(Preview(dialog).Length > 1);
		File.Delete(file);
	}

	[Fact]
	public void ThePreviewWindowOpensWithTheSamePages()
	{
		PrintSettingsComponent settings = NoteSettings(Lines(200));
		int shown = -1;
		Ui.Run(() => settings.ShowSettingsDialog(null),
			() =>
			{
				PrintDialogForm dialog = (PrintDialogForm)Ui.Forms().Find(f => f is PrintDialogForm);
				PreviewPageInfo[] shownPages = Ui.Field<PreviewPageInfo[]>(dialog.PrintPreviewControl, "page_infos");
				// page_infos is null until the preview has drawn its pages; the window must show
				// the same 4 pages as the printed output.
				Ui.Wait(shownPages != null);
				shown = shownPages.Length;
				dialog.Close();
			});
		Assert.Equal(4, shown);
	}
}
