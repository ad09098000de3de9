/*
 * Each test builds one control, hosts it on a form with Host, and drives it through a sequence of
 * steps given to Ui.Run, from showing the form to closing it. Steps record what the control
 * exposes into locals, and the assertions run on those locals after the form has closed. The tests
 * cover SortableListView rows, sorting and events; ImageButton focus; SlidingCirclePanel clicks
 * and rise; ImageListHost image lookup; and Banner's rise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The controls that load their art from their own resources, used as a caller would.
/// </summary>
public class ControlTests
{
	/// <summary>
	/// The form is returned unshown, so the caller decides when it is shown and closed.
	/// </summary>
	static Form Host(Control control)
	{
		Form form = new Form();
		form.Controls.Add(control);
		return form;
	}

	[Fact]
	public void SortableListViewKeepsRowsAndSortsByAClickedColumnBothWays()
	{
		SortableListView list = new SortableListView();
		list.Columns.Add("a");
		list.Columns.Add("b");
		// AddRow returns the ListViewItem it created; the test keeps it so it can later update,
		// remove or group that row.
		ListViewItem first = list.AddRow(new[] { "1", "beta" });
		list.AddRow(new[] { "2", "alpha" });
		ListViewItem third = list.AddRow(new[] { "3", "gamma" });
		list.UpdateRow(third, new[] { "3", "delta" });
		Assert.Equal("delta", third.SubItems[1].Text);
		list.SetSortingEnabled(true);
		list.HeaderStyle = ColumnHeaderStyle.Clickable;
		string[] ascending = null;
		string[] descending = null;
		int[] images = new int[2];
		Form form = Host(list);
		// Sorting column 1 ("beta", "alpha", "delta" after the update) gives rows "2", "1", "3" on
		// the first click and "3", "1", "2" on the second. The header image index is read after
		// each click.
		Ui.Run(() => form.Show(),
			() => { Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(1)); ascending = Texts(list); images[0] = list.Columns[1].ImageIndex; },
			() => { Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(1)); descending = Texts(list); images[1] = list.Columns[1].ImageIndex; },
			() => { list.RemoveItem(first); images = new[] { images[0], images[1], list.SmallImageList.Images.Count }; },
			() => form.Close());
		// The two sorts hold exactly the row order traced above, so the list does not sort itself
		// before any header is clicked.
		Assert.Equal(new[] { "2", "1", "3" }, ascending);
		Assert.Equal(new[] { "3", "1", "2" }, descending);
		// The header image index is 1 after the ascending click and 2 after the descending one.
		// The last value, 3, is the small image list's count after a row has been removed.
		Assert.Equal(new[] { 1, 2, 3 }, images);
		Assert.Equal(2, list.Items.Count);
		ListViewGroup group = list.AddGroup("key", "header");
		// AssignGroup finds the group by the key given to AddGroup, returns it, and sets it as the
		// item's Group.
		Assert.Same(group, list.AssignGroup("key", third));
		Assert.Same(group, third.Group);
	}

	static string[] Texts(ListView list)
	{
		string[] texts = new string[list.Items.Count];
		for (int i = 0; i < texts.Length; i++) { texts[i] = list.Items[i].Text; }
		return texts;
	}

	[Fact]
	public void SortableListViewRaisesItsItemAndCommandEvents()
	{
		SortableListView list = new SortableListView();
		list.Columns.Add("a");
		ListViewItem item = list.AddRow(new[] { "one" });
		list.SetEnterActivates(false);
		System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
		list.AddItemActivatedHandler((s, e) => seen.Add("activated " + e.GetListItem().Text));
		list.AddItemDoubleClickedHandler((s, e) => seen.Add("double " + e.GetListItem().Text));
		list.AddColumnEventHandler((s, e) => seen.Add(e.GetItemText()));
		Form form = Host(list);
		Ui.Run(() => form.Show(),
			() => item.Selected = true,
			() => Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Enter)),
			() => Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.F2)),
			() => Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Delete)),
			() => Ui.Call(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)),
			() => form.Close());
		// The order is checked exactly. The Enter, F2 and Delete presses and the double-click
		// together add eight entries through the activated, double-clicked and column-event
		// handlers.
		Assert.Equal(new[] { "activated one", "K1404627206", "activated one", "K1404627405", "K1404627425", "double one", "activated one", "K1404627223" }, seen.ToArray());
	}

	[Fact]
	public void ImageButtonShowsItsImageAndNeverTakesTheFocus()
	{
		ImageButton button = new ImageButton();
		TextBox box = new TextBox();
		Form form = Host(button);
		form.Controls.Add(box);
		Control active = null;
		Ui.Run(() => form.Show(),
			() => box.Focus(),
			() => { button.Focus(); form.SelectNextControl(box, true, true, true, true); active = form.ActiveControl; },
			() => form.Close());
		Assert.NotNull(button.Image);
		// Moving on from the text box wraps past the button and lands on the box again, so the
		// button is not a focus stop.
		Assert.Same(box, active);
	}

	[Fact]
	public void SlidingCirclePanelTakesAPhaseWhenClickedAndRaisesItsEvents()
	{
		SlidingCirclePanel panel = new SlidingCirclePanel();
		System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
		panel.AddActivatedHandler(delegate { seen.Add("activated"); });
		panel.AddClickedHandler(delegate { seen.Add("clicked"); });
		panel.AddDismissedHandler(delegate { seen.Add("dismissed"); });
		Form form = Host(panel);
		form.ClientSize = new Size(100, 60);
		Ui.Run(() => form.Show(),
			() => Ui.Call(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)),
			() => Ui.Call(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)),
			() => panel.StartAnimation(),
			() => Ui.Wait(seen.Contains("dismissed")),
			() => form.Close());
		// The first mouse-down raises activated, the second raises clicked, and the started
		// animation later raises dismissed.
		Assert.Equal(new[] { "activated", "clicked", "dismissed" }, seen.ToArray());
		// Any of the three phases passes.
		Assert.Contains(panel.GetCurrentPhase(), new[] { AnimationPhase.First, AnimationPhase.Second, AnimationPhase.Third });
		// The private field activeImage must hold an image once the panel has been clicked.
		Assert.NotNull(Ui.Field<Image>(panel, "activeImage"));
	}

	[Fact]
	public void SlidingCirclePanelLeftAloneRisesAndReportsLeaving()
	{
		SlidingCirclePanel panel = new SlidingCirclePanel();
		bool retracted = false;
		panel.AddRetractedHandler(delegate { retracted = true; });
		Form form = Host(panel);
		Ui.Run(() => form.Show(),
			() => panel.StartAnimation(),
			() => Ui.Wait(retracted),
			() => form.Close());
		// When it is left alone, the panel is done only once its bottom edge is at or above the
		// host's top edge.
		Assert.True(panel.Top <= -panel.Height);
	}

	[Fact]
	public void ImageListHostHandsOutEachListsImagesByIndexAndKey()
	{
		ImageListHost host = new ImageListHost();
		ImageList normal = host.GetNormalImageList();
		Assert.Equal(13, normal.Images.Count);
		// Image keys run from "1", so the thirteenth image is keyed "13".
		Assert.Equal("13", normal.Images.Keys[12]);
		Assert.Equal(2, host.GetHoverImageList().Images.Count);
		Assert.NotNull(host.GetNormalImage(12));
		// Index 13 is past the last image and gives null rather than an exception.
		Assert.Null(host.GetNormalImage(13));
		Assert.NotNull(host.GetDisabledImage(4));
		Assert.NotNull(host.GetPressedImage(2));
		Assert.NotNull(host.GetCheckedImage(1));
		Assert.NotNull(host.GetNormalImageByKey("K1404620482"));
		Assert.Null(host.GetNormalImageByKey("K1404630455"));
	}

	[Fact]
	public void BannerRisesAndReportsWhenItHasLeft()
	{
		Banner banner = new Banner();
		bool finished = false;
		banner.AddFinished(delegate { finished = true; });
		Form form = Host(banner);
		// The background image is already set before the banner is shown.
		Assert.NotNull(banner.BackgroundImage);
		Ui.Run(() => form.Show(),
			() => { banner.Top = 0; banner.BeginSlide(); },
			() => Ui.Wait(finished),
			() => form.Close());
		Assert.True(banner.Top <= -banner.Height);
	}
}
