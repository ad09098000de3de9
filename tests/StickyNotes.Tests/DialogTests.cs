/*
 * Exercises the program's modal dialogs as a caller would: each test builds a dialog, fills it
 * through its setters, shows it modally with steps that act on it while it is open, and then
 * checks the DialogResult and the values its getters hand back. Results go into locals because
 * ShowDialog returns only once the dialog closes. A dialog that warns about a bad value is
 * expected to stay open, with OK refused or the form still visible, until the value is corrected.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class DialogTests
{
	[Fact]
	public void OkAndCancelCloseTheDialogWithTheirResults()
	{
		DateTimePickerForm dialog = new DateTimePickerForm();
		DialogResult result = DialogResult.None;
		Ui.Run(() => result = dialog.ShowDialog(), () => Ui.Click(dialog, "OkButton"));
		Assert.Equal(DialogResult.OK, result);
		// With nothing changed, the picker is expected to hold today; only the date part is
		// compared, so the time of day may be anything.
		Assert.Equal(DateTime.Today, dialog.GetSelectedDate().Date);

		// The same instance is shown a second time, so it must still be usable after its first
		// close.
		Ui.Run(() => result = dialog.ShowDialog(), () => Ui.Click(dialog, "CancelButton"));
		Assert.Equal(DialogResult.Cancel, result);
	}

	[Fact]
	public void EnterAndEscapeAreTheOkAndCancelButtons()
	{
		DateTimePickerForm dialog = new DateTimePickerForm();
		Assert.Same(Ui.Field<Button>(dialog, "OkButton"), dialog.AcceptButton);
		// The cast reaches Form.CancelButton, which the dialog's own CancelButton member hides.
		Assert.Same(Ui.Field<Button>(dialog, "CancelButton"), ((Form)dialog).CancelButton);
	}

	[Fact]
	public void DateFormatFormPreviewsTheDateAndRefusesOkForABadFormat()
	{
		DateFormatForm dialog = new DateFormatForm();
		// Every component of this date differs, so a preview built from the wrong part of the date
		// would not match.
		DateTime date = new DateTime(2020, 3, 4, 5, 6, 7);
		dialog.SetSelectedDate(date);
		ComboBox combo = Ui.Field<ComboBox>(dialog, "comboBoxFormat");
		Button ok = Ui.Field<Button>(dialog, "OkButton");
		DialogResult result = DialogResult.None;
		string warning = null;
		// A lone "%" is not a valid .NET date format string, so it must draw a warning and disable
		// OK until a valid format such as yyyy/MM/dd is typed.
		Ui.Run(() => result = dialog.ShowDialog(),
			() => Assert.Equal(date.ToString(combo.Text), Ui.Field<Label>(dialog, "labelPreview").Text),
			() => combo.Text = "%",
			() => warning = Ui.Answer(DialogResult.OK),
			() => Assert.False(ok.Enabled),
			() => combo.Text = "yyyy/MM/dd",
			() => Assert.True(ok.Enabled),
			() => ok.PerformClick());
		Assert.Equal("K1404630388", warning);
		Assert.Equal(DialogResult.OK, result);
		// The dialog hands back the format string itself, not a formatted date.
		Assert.Equal("yyyy/MM/dd", dialog.GetSelectedText());
	}

	[Fact]
	public void ItemPickerHandsBackTheChosenItemOnADoubleClick()
	{
		ItemPickerForm dialog = new ItemPickerForm();
		dialog.SetItems(new[] { "one", "two", "three" });
		ListBox list = Ui.Field<ListBox>(dialog, "UsList");
		DialogResult result = DialogResult.None;
		// Index 2 is "three"; a two-click left-button event passed straight to the double-click
		// handler must close the dialog with OK.
		Ui.Run(() => result = dialog.ShowDialog(),
			() => list.SelectedIndex = 2,
			() => Ui.Call(dialog, "UxHandleListDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));
		Assert.Equal(DialogResult.OK, result);
		Assert.Equal("three", dialog.GetSelectedItem());
	}

	[Fact]
	public void AlignmentFormRoundTripsBothChoices()
	{
		AlignmentForm dialog = new AlignmentForm();
		dialog.SetHorizontalAlignment(HorizontalAlignment.Right);
		dialog.SetVerticalAlignment(NoteFrame.Bottom);
		Label sample = Ui.Field<Label>(dialog, "labelSample");
		// Right and Bottom must already show as BottomRight on the sample label, and check
		// radioButton3 and radioButton6, before the dialog is shown.
		Assert.Equal(System.Drawing.ContentAlignment.BottomRight, sample.TextAlign);
		Assert.True(Ui.Field<RadioButton>(dialog, "radioButton3").Checked);
		Assert.True(Ui.Field<RadioButton>(dialog, "radioButton6").Checked);

		DialogResult result = DialogResult.None;
		// radioButton2 and radioButton5 map to Center and Middle, and the sample label must follow
		// to MiddleCenter.
		Ui.Run(() => result = dialog.ShowDialog(),
			() => Ui.Field<RadioButton>(dialog, "radioButton2").PerformClick(),
			() => Ui.Field<RadioButton>(dialog, "radioButton5").PerformClick(),
			() => Ui.Click(dialog, "OkButton"));
		Assert.Equal(DialogResult.OK, result);
		Assert.Equal(HorizontalAlignment.Center, dialog.GetHorizontalAlignment());
		Assert.Equal(NoteFrame.Middle, dialog.GetVerticalAlignment());
		Assert.Equal(System.Drawing.ContentAlignment.MiddleCenter, sample.TextAlign);
	}

	[Fact]
	public void CacheOptionsFormKeepsItsSettingsAndStaysOpenOnABadPath()
	{
		// A GUID-named folder under the temp path keeps runs apart; it is deleted with its
		// contents at the end.
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		string file = Path.Combine(folder, "log.txt");
		CacheOptionsForm dialog = new CacheOptionsForm();
		dialog.SetAutoFade(false);
		dialog.SetBalloonEnabled(false);
		dialog.SetHistoryEnabled(true);
		// This log path runs through /proc/version, which is a file on Linux, so nothing can be
		// created there and the first OK must fail.
		dialog.SetFilePath("/proc/version/x/log.txt");
		dialog.SetBackupEnabled(true);
		dialog.SetFolderPath(Path.Combine(folder, "cache"));
		DialogResult result = DialogResult.None;
		string warning = null;
		// The first OK must warn and leave the dialog visible; the second, with a path inside the
		// new folder, must succeed and create both the log file and the cache folder.
		Ui.Run(() => result = dialog.ShowDialog(),
			() => Ui.Click(dialog, "OkButton"),
			() => warning = Ui.Answer(DialogResult.OK),
			() => Assert.True(dialog.Visible),
			() => dialog.SetFilePath(file),
			() => Ui.Click(dialog, "OkButton"));
		Assert.Equal("K1404617544", warning);
		Assert.Equal(DialogResult.OK, result);
		Assert.False(dialog.IsAutoFade());
		Assert.False(dialog.IsBalloonEnabled());
		Assert.True(dialog.IsHistoryEnabled());
		Assert.Equal(file, dialog.GetFilePath());
		Assert.True(File.Exists(file));
		Assert.True(Directory.Exists(dialog.GetFolderPath()));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void AboutForm2ShowsTheAssemblysOwnAttributes()
	{
		AboutForm2 dialog = new AboutForm2();
		// getAssemblyVersion must match the program assembly's own version, while label1 is
		// expected to stay empty.
		Assert.Equal(typeof(AboutForm2).Assembly.GetName().Version.ToString(), AboutForm2.getAssemblyVersion());
		Assert.Equal("StickyNotes", Ui.Field<Label>(dialog, "labelName").Text);
		Assert.Equal(string.Empty, Ui.Field<Label>(dialog, "label1").Text);
		DialogResult result = DialogResult.None;
		Ui.Run(() => result = dialog.ShowDialog(), () => Ui.Click(dialog, "OkButton"));
		Assert.Equal(DialogResult.OK, result);
	}
}
