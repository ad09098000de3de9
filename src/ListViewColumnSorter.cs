using System.Windows.Forms;
using System.Collections;

/// <summary>
/// This class is an implementation of the 'IComparer' interface.
/// </summary>
public sealed class ListViewColumnSorter : IComparer
{
	private int col;
	private SortOrder sortOrder;

	private CaseInsensitiveComparer cc;

	public ListViewColumnSorter()
	{
		col = 0;
		sortOrder = SortOrder.None;
		cc = new CaseInsensitiveComparer();
	}

	public int Compare( object x, object y)
	{
		int compareResult;
		ListViewItem listViewX, listViewY;

		listViewX = (ListViewItem) x;
		listViewY = (ListViewItem) y;

		if ( col < 0 )
		{
			return(0);
		}

		compareResult = cc.Compare(listViewX.SubItems[col].Text, listViewY.SubItems[col].Text);

		if (sortOrder == SortOrder.Ascending)
		{
			return compareResult;
		}
		else if (sortOrder == SortOrder.Descending)
		{
			return (-compareResult);
		}
		else
		{
			return 0;
		}
	}

	internal int GetSortColumn()
	{
		return col;
	}

	internal void SetSortColumn( int value )
	{
		col = value;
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
