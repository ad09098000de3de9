/*
 * Sorts a three-row ListView by its second column in both orders with ListViewColumnSorter,
 * reading the row order back from the first column.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ListViewColumnSorterTests
{
	[Fact]
	public void SortsAListViewByTheChosenColumnBothWays()
	{
		ListView view = new ListView();
		view.CreateControl();
		view.Columns.Add("a");
		view.Columns.Add("b");
		view.Items.Add(new ListViewItem(new[] { "1", "beta" }));
		view.Items.Add(new ListViewItem(new[] { "2", "Alpha" }));
		view.Items.Add(new ListViewItem(new[] { "3", "gamma" }));
		ListViewColumnSorter sorter = new ListViewColumnSorter();
		view.ListViewItemSorter = sorter;

		sorter.SetSortColumn(1);
		sorter.SetOrder(SortOrder.Ascending);
		view.Sort();
		// Alpha, beta, gamma in column 1 puts the rows in the order 2, 1, 3; descending reverses
		// it.
		Assert.Equal(new[] { "2", "1", "3" }, FirstColumn(view));

		sorter.SetOrder(SortOrder.Descending);
		view.Sort();
		Assert.Equal(new[] { "3", "1", "2" }, FirstColumn(view));
	}

	static string[] FirstColumn(ListView view)
	{
		string[] texts = new string[view.Items.Count];
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i] = view.Items[i].Text;
		}
		return texts;
	}
}
