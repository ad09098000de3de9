/*
 * Tests each helper on its own through its public members: message dialogs for their text, icon,
 * captions and result, the page and zoom boxes for clamping and restoring text on validation, the
 * animated controls for the events they raise, and the registry, crypto, resource and random
 * helpers for round trips and error cases. Show captures a modal dialog's result while the given
 * steps act on it, and Host places an animated control on a 200 by 100 form so it has a parent to
 * move in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The controls, dialogs and helpers that the program itself does not create, used as a caller
/// would.
/// </summary>
public class HelperControlTests
{
	static DialogResult Show(Form dialog, params Action[] steps)
	{
		DialogResult result = DialogResult.None;
		Ui.Run(() => result = dialog.ShowDialog(), steps);
		return result;
	}

	[Fact]
	public void MessageDialogShowsItsMessageAndIconAndClosesWithOk()
	{
		MessageDialog dialog = new MessageDialog();
		dialog.SetMessage("message");
		dialog.SetIcon(MessageBoxIcon.Warning);
		// Closing through UxCancel still yields OK.
		Assert.Equal(DialogResult.OK, Show(dialog, () => Ui.Click(dialog, "UxCancel")));
		Assert.Equal("message", Ui.Field<Label>(dialog, "UxLabelMsg").Text);
		// The warning icon must end up as the panel's background image.
		Assert.NotNull(Ui.Field<Panel>(dialog, "UxPanel").BackgroundImage);
	}

	[Fact]
	public void MessageDialog2AnswersOkFromEitherButtonAndNamesThemByTheButtonSet()
	{
		MessageDialog2 dialog = new MessageDialog2();
		dialog.SetMessage("question");
		dialog.SetButtons(MessageBoxButtons.YesNo);
		// With YesNo the cancel button still answers OK, and each button's caption depends on the
		// button set given.
		Assert.Equal(DialogResult.OK, Show(dialog, () => Ui.Click(dialog, "CancelButton")));
		Assert.Equal("K1404632748", Ui.Field<Button>(dialog, "CancelButton").Text);
		Assert.Equal("question", Ui.Field<Label>(dialog, "messageLabel").Text);
		dialog.SetButtons(MessageBoxButtons.OK);
		Assert.Equal(DialogResult.OK, Show(dialog, () => Ui.Click(dialog, "OkButton")));
		Assert.Equal("K1404632731", Ui.Field<Button>(dialog, "OkButton").Text);
	}

	[Fact]
	public void CheckMessageDialogHandsBackItsTick()
	{
		CheckMessageDialog dialog = new CheckMessageDialog();
		dialog.SetMessage("message");
		DialogResult result = Show(dialog,
			() => Ui.Field<CheckBox>(dialog, "checkBox").Checked = true,
			() => Ui.Click(dialog, "CancelButton"));
		Assert.Equal(DialogResult.OK, result);
		// ReadChecked reports the tick set while the dialog was open.
		Assert.True(dialog.ReadChecked());
		Assert.Equal("message", Ui.Field<Label>(dialog, "messageLabel").Text);
	}

	[Fact]
	public void MessageFormShowsItsTextAndIcon()
	{
		MessageForm form = new MessageForm();
		form.SetMessageIcon(MessageBoxIcon.Error);
		Assert.Equal(DialogResult.OK, Show(form, () => Ui.Click(form, "okButton")));
		// The message comes from AppStrings.BuildLongText, not from a setter.
		Assert.Equal(AppStrings.BuildLongText(), Ui.Field<Label>(form, "messageLabel").Text);
		Assert.NotNull(Ui.Field<Panel>(form, "iconPanel").BackgroundImage);
	}

	[Fact]
	public void StatusFormShowsItsStatusTextAndProgressBar()
	{
		StatusForm form = new StatusForm();
		form.SetStatusText("working");
		form.GetProgressBar().Visible = true;
		form.GetProgressBar().Value = 40;
		bool shown = false;
		// Visibility is read while the dialog is open, so showing the form must not hide a bar
		// made visible beforehand.
		Show(form, () => shown = form.GetProgressBar().Visible, () => Ui.Click(form, "CancelButton"));
		Assert.True(shown);
		Assert.Equal("working", form.GetStatusLabel().Text);
	}

	[Fact]
	public void AboutFormClosesThroughItsCancel()
	{
		AboutForm form = new AboutForm();
		// Closing through CancelButton may bring up a message box, found by its type name
		// MessageBoxForm; it is answered only if it appeared, and a disposed or a hidden form both
		// count as closed.
		Ui.Run(() => form.Show(),
			() => Ui.Click(form, "CancelButton"),
			() => { if (Ui.Forms().Exists(f => f.GetType().Name == "MessageBoxForm")) { Ui.Answer(DialogResult.OK); } });
		Assert.True(form.IsDisposed || !form.Visible);
	}

	[Fact]
	public void TripleFieldInputJoinsItsThreeFields()
	{
		TripleFieldInput input = new TripleFieldInput();
		Ui.Field<TextBox>(input, "firstTextBox").Text = "a";
		Ui.Field<TextBox>(input, "thirdTextBox").Text = "c";
		// The middle field stays empty, yet the separator text appears twice, so the three fields
		// are joined even when one is empty.
		Assert.Equal("aK1404619634K1404619634c", input.GetCombinedValue());
	}

	[Fact]
	public void TwoToneDividerKeepsItsHeight()
	{
		TwoToneDivider divider = new TwoToneDivider();
		divider.Size = new Size(100, 40);
		Assert.Equal(new Size(100, 2), divider.Size);
	}

	[Fact]
	public void PageNumberTextBoxKeepsThePageWithinOneAndTheTotal()
	{
		PageNumberTextBox box = new PageNumberTextBox();
		box.SetTotalPages(5);
		// Page 9 of 5 is clamped to 5.
		box.SetCurrentPage(9);
		Assert.Equal(5, box.GetCurrentPage());
		Assert.Equal("5K14046174925", box.Text);
		// OnEnter is called before each edit and OnValidating after it, as focus moving in and out
		// would: 0 is raised to 1, while x and the full-width digit ３ are refused and the text
		// falls back to the page 1 display.
		Ui.Call(box, "OnEnter", EventArgs.Empty);
		box.Text = "0";
		Ui.Call(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Assert.Equal(1, box.GetCurrentPage());
		Ui.Call(box, "OnEnter", EventArgs.Empty);
		box.Text = "x";
		Ui.Call(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Assert.Equal("1K14046174925", box.Text);
		Ui.Call(box, "OnEnter", EventArgs.Empty);
		box.Text = "３";
		Ui.Call(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Assert.Equal("1K14046174925", box.Text);
	}

	[Fact]
	public void ZoomComboBoxKeepsTheZoomWithinItsRange()
	{
		ZoomComboBox box = new ZoomComboBox();
		// 1000 is clamped to 400 and 10％ with a full-width percent sign is raised to 25, but the
		// full-width digits １５０ are refused, leaving the 25 display.
		box.SetZoomPercent(1000);
		Assert.Equal("400K1404613708", box.Text);
		Ui.Call(box, "OnEnter", EventArgs.Empty);
		box.Text = "10％";
		Ui.Call(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Assert.Equal("25K1404613708", box.Text);
		Ui.Call(box, "OnEnter", EventArgs.Empty);
		box.Text = "１５０";
		Ui.Call(box, "OnValidating", new System.ComponentModel.CancelEventArgs());
		Assert.Equal("25K1404613708", box.Text);
		box.Text = "150%";
		// GetZoomFactor reads the text as typed, with no validation step: 150% gives 1.5.
		Assert.Equal(1.5, box.GetZoomFactor());
	}

	static Form Host(Control control)
	{
		Form form = new Form();
		form.ClientSize = new Size(200, 100);
		form.Controls.Add(control);
		return form;
	}

	[Fact]
	public void PulseCircleRisesReactsToADoubleClickAndReportsLeaving()
	{
		PulseCircle circle = new PulseCircle();
		bool clicked = false;
		bool finished = false;
		circle.AddClickedHandler(delegate { clicked = true; });
		circle.AddFinishedHandler(delegate { finished = true; });
		Form form = Host(circle);
		// A lone mouse-down must not fire the clicked handler; the circle keeps rising until its
		// top is at or above minus its height, then reports finishing.
		Ui.Run(() => form.Show(),
			() => circle.StartAnimation(),
			() => Ui.Call(circle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)),
			() => Ui.Wait(finished),
			() => form.Close());
		Assert.False(clicked);
		Assert.True(circle.Top <= -circle.Height);

		circle = new PulseCircle();
		circle.AddClickedHandler(delegate { clicked = true; });
		form = Host(circle);
		// Started at Top 50, two mouse-downs in one step count as a double click: the handler
		// fires and the circle is still on screen when the form closes.
		circle.Top = 50;
		Ui.Run(() => form.Show(),
			() => circle.StartAnimation(),
			() => { Ui.Call(circle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); Ui.Call(circle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); },
			() => form.Close());
		Assert.True(clicked);
		Assert.True(circle.Top > -circle.Height);
	}

	[Fact]
	public void LoadingIndicatorMovesStopsOnAClickAndReportsLeaving()
	{
		LoadingIndicator indicator = new LoadingIndicator();
		bool completed = false;
		indicator.AddCompleted(delegate { completed = true; });
		Form form = Host(indicator);
		// Left alone after StartAnimation, the indicator must report completion by itself.
		Ui.Run(() => form.Show(),
			() => indicator.StartAnimation(),
			() => Ui.Wait(completed),
			() => form.Close());
		Assert.True(completed);

		indicator = new LoadingIndicator();
		bool clicked = false;
		indicator.AddClicked(delegate { clicked = true; });
		form = Host(indicator);
		int left = 0;
		// A mouse-down must fire the clicked handler and stop the indicator, so Left is unchanged
		// one step later.
		Ui.Run(() => form.Show(),
			() => indicator.StartAnimation(),
			() => { Ui.Call(indicator, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); left = indicator.Left; },
			() => Assert.Equal(left, indicator.Left),
			() => form.Close());
		Assert.True(clicked);
	}

	[Fact]
	public void RegistryHelperWritesReadsAndDeletesKeysAndValues()
	{
		RegistryHelper registry = new RegistryHelper();
		// A GUID in the key name keeps runs apart.
		string key = "Software\\StickyNotesTest" + Guid.NewGuid().ToString("N");
		Assert.False(registry.KeyExists(RegistryHive.CurrentUser, key));
		// WriteValue creates the key with its default value; WriteValueToSubKey creates the nested
		// sub key holding a named integer.
		Assert.True(registry.WriteValue(RegistryHive.CurrentUser, key, "default"));
		Assert.True(registry.WriteValueToSubKey(RegistryHive.CurrentUser, key + "\\sub", "name", 42));
		Assert.Equal("default", registry.ReadValue(RegistryHive.CurrentUser, key));
		RegistryKey sub;
		Assert.True(registry.TryOpenKey(RegistryHive.CurrentUser, key + "\\sub", out sub));
		Assert.Equal(42, registry.ReadValueFromKey(sub, "name"));
		// DeleteKey must fail while the key still has a subkey; DeleteKeyTree removes both, after
		// which ReadValue gives null.
		Assert.False(registry.DeleteKey(RegistryHive.CurrentUser, key));
		Assert.True(registry.DeleteKeyTree(RegistryHive.CurrentUser, key));
		Assert.False(registry.KeyExists(RegistryHive.CurrentUser, key));
		Assert.Null(registry.ReadValue(RegistryHive.CurrentUser, key));
	}

	[Fact]
	public void CryptoHelperEncodesAndEncryptsRoundTrip()
	{
		CryptoHelper crypto = new CryptoHelper();
		// Encode must throw until Reset has been called.
		Assert.Throws<ApplicationException>(() => crypto.Encode("x"));
		crypto.Reset();
		string encoded = crypto.Encode("メモの本文");
		Assert.NotEqual("メモの本文", encoded);
		Assert.Equal("メモの本文", crypto.Decode(encoded));

		string check;
		// A 20-character key and 4-character IV give an empty check text; a 5-character key or a
		// 2-character IV each give null with its own error text. A 16-character Japanese key with
		// a 4-character Japanese IV must round-trip too.
		string cipher = crypto.EncryptTripleDes("秘密のメモ", "0123456789abcdefghij", "init", out check);
		Assert.Equal(string.Empty, check);
		Assert.Equal("秘密のメモ", crypto.DecryptTripleDes(cipher, "0123456789abcdefghij", "init", out check));
		Assert.Null(crypto.EncryptTripleDes("x", "short", "init", out check));
		Assert.Equal("K1404632690", check);
		Assert.Null(crypto.EncryptTripleDes("x", "0123456789abcdefghij", "ab", out check));
		Assert.Equal("K1404632650", check);
		cipher = crypto.EncryptTripleDes("秘密のメモ", "あいうえおかきくけこさしすせそた", "初期の値", out check);
		Assert.Equal(string.Empty, check);
		Assert.Equal("秘密のメモ", crypto.DecryptTripleDes(cipher, "あいうえおかきくけこさしすせそた", "初期の値", out check));
	}

	[Fact]
	public void EmbeddedResourcesLoadsABitmapByItsName()
	{
		// The bitmap is found through SlidingCirclePanel's type and its resource name and must be
		// 45 by 45; an unknown name must throw.
		Bitmap bitmap = EmbeddedResources.LoadBitmap(typeof(SlidingCirclePanel), "K1404618805");
		Assert.Equal(new Size(45, 45), bitmap.Size);
		Assert.Contains("K1404618805", EmbeddedResources.GetResourceNames(typeof(SlidingCirclePanel).Assembly));
		Assert.ThrowsAny<Exception>(() => EmbeddedResources.LoadBitmap(typeof(SlidingCirclePanel), "none"));
	}

	[Fact]
	public void RandomHelperStaysBelowItsMaximumAndReachesEveryValue()
	{
		bool[] seen = new bool[3];
		for (int i = 0; i < 200; i++)
		{
			// seen has three slots, so a result outside 0 to 2 throws IndexOutOfRangeException;
			// 200 draws make missing any value very unlikely.
			seen[RandomHelper.NextRandom(3)] = true;
		}
		Assert.Equal(new[] { true, true, true }, seen);
	}
}
