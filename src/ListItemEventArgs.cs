using System;

#region EventArgs
/// <summary>
/// Event data carrying a list view item and a text. Both start as null until set.
/// </summary>
internal sealed class ListItemTextEventArgs : EventArgs
{
	private System.Windows.Forms.ListViewItem _item;
	private string _itemName;
	
	internal ListItemTextEventArgs()
	{
	}
	
	internal System.Windows.Forms.ListViewItem GetListItem()
	{
		return _item;
	}
	
	internal void SetListItem( System.Windows.Forms.ListViewItem value )
	{
		_item = value;
	}
	
	internal string GetItemText()
	{
		return _itemName;
	}
	
	internal void SetItemText( string value )
	{
		_itemName = value;
	}
}

/// <summary>
/// Event data carrying only a list view item, which is null until set.
/// </summary>
internal sealed class ListItemEventArgs : EventArgs
{
	private System.Windows.Forms.ListViewItem _item;
	
	internal ListItemEventArgs()
	{
	}
	
	internal System.Windows.Forms.ListViewItem GetListItem()
	{
		return _item;
	}
	
	internal void SetListItem( System.Windows.Forms.ListViewItem value )
	{
		_item = value;
	}
}
#endregion

/// <summary>
/// Raised by SortableListView for an item (double-click, Enter).
/// </summary>
internal delegate void ItemEventHandler( object sender, ListItemEventArgs e );

/// <summary>
/// Raised by SortableListView for an item with a text (F2, Delete).
/// </summary>
internal delegate void ColumnEventHandler( object sender, ListItemTextEventArgs e );
