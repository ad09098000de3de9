/*
 * Compares two ListViewItems case-insensitively by the text of one sub-item column, for use as a
 * sorter. The caller sets the column and order; a negative column or None order makes every pair
 * compare equal.
 */
using System.Windows.Forms;
using System.Collections;

/// <summary>
/// This class is an implementation of the 'IComparer' interface.
/// </summary>
public sealed class ListViewColumnSorter : IComparer
{
	private int sortColumn;
	private SortOrder sortOrder;

	private CaseInsensitiveComparer comparer;

	public ListViewColumnSorter()
	{
		sortColumn = 0;
		sortOrder = SortOrder.None;
		comparer = new CaseInsensitiveComparer();
	}

	public int Compare( object x, object y)
	{
		int compareResult;
		ListViewItem listViewX, listViewY;

		listViewX = (ListViewItem) x;
		listViewY = (ListViewItem) y;

		if ( sortColumn < 0 )
		{
			return(0);
		}

		// Throws if either item has fewer than sortColumn + 1 sub-items.
		compareResult = comparer.Compare(listViewX.SubItems[sortColumn].Text, listViewY.SubItems[sortColumn].Text);

		if (sortOrder == SortOrder.Ascending)
		{
			return compareResult;
		}
		else if (sortOrder == SortOrder.Descending)
		{
			// Negating reverses the order: "apple" against "Banana" compares negative, so here it
			// returns positive and Banana sorts first.
			return (-compareResult);
		}
		else
		{
			return 0;
		}
	}

	internal int GetSortColumn()
	{
		return sortColumn;
	}

	internal void SetSortColumn( int value )
	{
		sortColumn = value;
	}

	internal SortOrder GetOrder()
	{
		return sortOrder;
	}

	internal void SetOrder( SortOrder value )
	{
		sortOrder = value;
	}

}
