/// <summary>
/// A details-view ListView selects whole rows, one at a time, and turns mouse and keyboard gestures
/// into three kinds of callbacks: item double-clicked, item activated, and a column event carrying
/// an action text from StringTable. Rows are added and updated from string arrays. They can be
/// removed together with the DataRow held in their Tag, after which the selection moves to a
/// neighbouring row. When sorting is enabled, a header click toggles the shared
/// ListViewColumnSorter on that column and sets the header's image. Groups can be added by key,
/// assigned to items and pruned when empty.
/// </summary>
public sealed class SortableListView : System.Windows.Forms.ListView
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList sortImageList;
    internal static int DefaultColumnWidth = 70;
    private int columnWidth;
    /// <summary>
    /// Controls two things: whether SmallImageList supplies the header images, and whether header
    /// clicks reorder rows.
    /// </summary>
    private bool sortingEnabled;

    private ListViewColumnSorter columnSorter;

    /// <summary>
    /// When true, ProcessCmdKey consumes Enter before KeyDown sees it. When false, the Enter branch
    /// in KeyDown raises the same callbacks.
    /// </summary>
    private bool enterActivates;

    /// <summary>
    /// マウスのダブルクリックなどのイベント
    /// </summary>
    private ItemEventHandler itemDoubleClicked;

    private ItemEventHandler itemActivated;

    private ColumnEventHandler columnEvent;

    public SortableListView()
    {
        InitializeComponent();

        base.MultiSelect = false;
        base.HideSelection = false;
        base.View = System.Windows.Forms.View.Details;
        // With non-clickable headers ColumnClick is not raised, so a caller must set HeaderStyle
        // to Clickable for header sorting to take effect.
        base.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        base.LabelEdit = false;

        // 行選択したい
        base.FullRowSelect = true;

        this.columnWidth = DefaultColumnWidth;

        this.sortingEnabled = false;

        this.enterActivates = false;

        this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SortableListView_MouseDoubleClick);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SortableListView_KeyDown);
        this.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.SortableListView_ColumnClick);

        this.columnSorter = new ListViewColumnSorter();
        // Sort uses this sorter, and since the same instance is kept, ColumnClick can change its
        // column and order in place.
        base.ListViewItemSorter = this.columnSorter;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Loads three keyed images into the sort image list. ColumnClick uses index 0 for an unsorted
    /// header, 1 for ascending and 2 for descending.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortableListView));
        this.sortImageList = new System.Windows.Forms.ImageList(this.components);

        this.SuspendLayout();
        this.sortImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.GetString(-1404627315));
        this.sortImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.sortImageList.Images.SetKeyName(0, StringTable.GetString(-1404627287));
        this.sortImageList.Images.SetKeyName(1, StringTable.GetString(-1404627243));
        this.sortImageList.Images.SetKeyName(2, StringTable.GetString(-1404627259));

        this.ResumeLayout(false);
    }

    public int GetColumnWidth()
    {
        return this.columnWidth;
    }
    public void SetColumnWidth(int value)
    {
        this.columnWidth = value;
    }
    internal bool HasSelection()
    {
        if (base.SelectedItems.Count == 0)
        {
            return false;
        }
        return true;
    }
    internal bool GetSortingEnabled()
    {
        return this.sortingEnabled;
    }
    /// <summary>
    /// Column header images are drawn from SmallImageList, so the sort images appear only while
    /// sorting is enabled.
    /// </summary>
    internal void SetSortingEnabled(bool value)
    {
        this.sortingEnabled = value;

        if (this.sortingEnabled)
        {
            base.SmallImageList = this.sortImageList;
        }
        else
        {
            base.SmallImageList = null;
        }
    }
    internal ListViewColumnSorter GetColumnSorter()
    {
        return this.columnSorter;
    }

    internal bool GetEnterActivates()
    {
        return this.enterActivates;
    }
    internal void SetEnterActivates(bool value)
    {
        this.enterActivates = value;
    }

    /// <summary>
    /// Same compare-and-swap add/remove loop as in the other handler methods below: retry until the
    /// field still holds the delegate the update was built from.
    /// </summary>
    internal void AddItemDoubleClickedHandler(ItemEventHandler eventHandler)
    {
        ItemEventHandler handler2;
        ItemEventHandler handler = this.itemDoubleClicked;
        do
        {
            handler2 = handler;
            ItemEventHandler handler3 = (ItemEventHandler)System.Delegate.Combine(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ItemEventHandler>(ref this.itemDoubleClicked, handler3, handler2);
        }
        while (handler != handler2);
    }
    internal void RemoveItemDoubleClickedHandler(ItemEventHandler eventHandler)
    {
        ItemEventHandler handler2;
        ItemEventHandler handler = this.itemDoubleClicked;
        do
        {
            handler2 = handler;
            ItemEventHandler handler3 = (ItemEventHandler)System.Delegate.Remove(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ItemEventHandler>(ref this.itemDoubleClicked, handler3, handler2);
        }
        while (handler != handler2);
    }

    internal void AddItemActivatedHandler(ItemEventHandler eventHandler)
    {
        ItemEventHandler handler2;
        ItemEventHandler handler = this.itemActivated;
        do
        {
            handler2 = handler;
            ItemEventHandler handler3 = (ItemEventHandler)System.Delegate.Combine(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ItemEventHandler>(ref this.itemActivated, handler3, handler2);
        }
        while (handler != handler2);
    }
    internal void RemoveItemActivatedHandler(ItemEventHandler eventHandler)
    {
        ItemEventHandler handler2;
        ItemEventHandler handler = this.itemActivated;
        do
        {
            handler2 = handler;
            ItemEventHandler handler3 = (ItemEventHandler)System.Delegate.Remove(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ItemEventHandler>(ref this.itemActivated, handler3, handler2);
        }
        while (handler != handler2);
    }

    internal void AddColumnEventHandler(ColumnEventHandler eventHandler)
    {
        ColumnEventHandler handler2;
        ColumnEventHandler handler = this.columnEvent;
        do
        {
            handler2 = handler;
            ColumnEventHandler handler3 = (ColumnEventHandler)System.Delegate.Combine(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ColumnEventHandler>(ref this.columnEvent, handler3, handler2);
        }
        while (handler != handler2);
    }
    internal void RemoveColumnEventHandler(ColumnEventHandler eventHandler)
    {
        ColumnEventHandler handler2;
        ColumnEventHandler handler = this.columnEvent;
        do
        {
            handler2 = handler;
            ColumnEventHandler handler3 = (ColumnEventHandler)System.Delegate.Remove(handler2, eventHandler);
            handler = System.Threading.Interlocked.CompareExchange<ColumnEventHandler>(ref this.columnEvent, handler3, handler2);
        }
        while (handler != handler2);
    }

    /// <summary>
    /// Removes from the last array entry back to the first and stops at the first removal that
    /// reports false. RemoveItem moves the selection after each removal, so the final selection
    /// follows the item removed last, which is the array's first entry.
    /// </summary>
    internal bool RemoveItems(System.Windows.Forms.ListViewItem[] items)
    {
        for (int loopCount = (items.Length - 1); loopCount >= 0; loopCount--)
        {
            System.Windows.Forms.ListViewItem listViewItem1 = items[loopCount];
            if (!RemoveItem(listViewItem1))
            {
                return false;
            }
        }

        return true;
    }
    internal bool RemoveItem(System.Windows.Forms.ListViewItem item)
    {
        // The index must be read before removal, because a removed item's Index becomes -1.
        int index = item.Index;

        base.Items.Remove(item);

        // The exact type match means a row typed as a subclass of DataRow is left in its table.
        // Only the list item is removed.
        if ((null != item.Tag) && (typeof(System.Data.DataRow) == item.Tag.GetType()))
        {
            System.Data.DataRow dataRow = (System.Data.DataRow)item.Tag;

            if (null != dataRow.Table)
            {
                System.Data.DataTable dataTable = dataRow.Table;

                // DataRowCollection.Remove takes the row out of the table entirely rather than
                // marking it Deleted.
                dataTable.Rows.Remove(dataRow);
            }
        }

        int newItemsCount = base.Items.Count;

        // Keeps a selection next to the removed row. Example: with 5 items, removing index 4
        // leaves 4, so index 4 is out of range and item 3 is selected; removing index 1 selects
        // the item that moved up into index 1. An emptied list gets no selection.
        if (0 < newItemsCount)
        {
            if (index < newItemsCount)
            {
                FocusAndSelect(base.Items[index]);
            }
            else
            {
                FocusAndSelect(base.Items[index - 1]);
            }
        }

        return true;
    }

    internal void ResizeColumnsToHeaders()
    {
        base.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
    }

    /// <returns> 追加された ListViewItem </returns>
    internal System.Windows.Forms.ListViewItem AddRow(string[] values)
    {
        return this.AddRowWithImage(-1, values);
    }
    /// <summary>
    /// The first value becomes the item text and the rest become subitems. With an empty array no
    /// item is added; setting ImageIndex on null throws, the catch swallows it, and null is
    /// returned.
    /// </summary>
    internal System.Windows.Forms.ListViewItem AddRowWithImage(int imageIndex, string[] values)
    {
        System.Windows.Forms.ListViewItem listViewItem = null;

        for (int loopCount = 0; loopCount < values.Length; loopCount++)
        {
            string value = values[loopCount];

            if (0 == loopCount)
            {
                listViewItem = base.Items.Add(value);
            }
            else
            {
                listViewItem.SubItems.Add(value);
            }
        }

        // ImageIndex rejects values below -1. The catch drops that failure and leaves the row
        // added without an image.
        try
        {
            listViewItem.ImageIndex = imageIndex;
        }
        catch
        {
        }

        return listViewItem;
    }

    internal bool UpdateRow(System.Windows.Forms.ListViewItem item, string[] values)
    {
        return this.UpdateRowWithImage(item, -1, values);
    }
    /// <summary>
    /// Subitem k must already exist for value k. Extra values throw ArgumentOutOfRangeException out
    /// of this method, and fewer values leave the remaining columns unchanged. It returns true
    /// whenever it finishes.
    /// </summary>
    internal bool UpdateRowWithImage(System.Windows.Forms.ListViewItem item, int imageIndex, string[] values)
    {
        for (int loopCount = 0; loopCount < values.Length; loopCount++)
        {
            string value = values[loopCount];

            if (loopCount == 0)
            {
                item.Text = value;
            }
            else
            {
                item.SubItems[loopCount].Text = value;
            }
        }

        try
        {
            item.ImageIndex = imageIndex;
        }
        catch
        {
        }

        return true;
    }

    /// <summary>
    /// Walks from the last group to the first, so removing a group doesn't shift any index still to
    /// be checked. The result lists removed groups in that reverse order. Example: groups A
    /// (empty), B, C (empty) return [C, A].
    /// </summary>
    internal System.Windows.Forms.ListViewGroup[] RemoveEmptyGroups()
    {
        System.Collections.ArrayList removedGroups = new System.Collections.ArrayList();
        System.Windows.Forms.ListViewGroupCollection groups = base.Groups;

        int loopCount;
        System.Windows.Forms.ListViewGroup listViewGroup;
        for (loopCount = (groups.Count - 1); loopCount >= 0; loopCount--)
        {
            listViewGroup = groups[loopCount];
            if (0 == listViewGroup.Items.Count)
            {
                removedGroups.Add(listViewGroup);
                groups.Remove(listViewGroup);
            }
        }

        System.Windows.Forms.ListViewGroup[] result = (System.Windows.Forms.ListViewGroup[])removedGroups.ToArray(typeof(System.Windows.Forms.ListViewGroup));
        return result;
    }
    /// <summary>
    /// Returns null without changing anything when a group with this key already exists, so null
    /// means the key was taken.
    /// </summary>
    internal System.Windows.Forms.ListViewGroup AddGroup(string key, string header)
    {
        System.Windows.Forms.ListViewGroup listViewGroup = null;

        if (base.Groups[key] == null)
        {
            listViewGroup = base.Groups.Add(key, header);
        }

        return listViewGroup;
    }

    /// <summary>
    /// Linear search by group Name; the first match wins. When no group matches, the item's group
    /// is left as it was and null is returned.
    /// </summary>
    internal System.Windows.Forms.ListViewGroup AssignGroup(string key, System.Windows.Forms.ListViewItem item)
    {
        for (int loopCount = 0; loopCount < base.Groups.Count; loopCount++)
        {
            System.Windows.Forms.ListViewGroup listViewGroup = base.Groups[loopCount];

            if (listViewGroup.Name == key)
            {
                item.Group = listViewGroup;
                return listViewGroup;
            }
        }

        return null;
    }

    internal void SelectAll()
    {
        for (int loopCount = 0; loopCount < base.Items.Count; loopCount++)
        {
            base.Items[loopCount].Selected = true;
        }
    }
    /// <summary>
    /// Does nothing unless CheckBoxes is on.
    /// </summary>
    internal void SetAllChecked(bool value)
    {
        if (!base.CheckBoxes)
        {
            return;
        }

        for (int loopCount = 0; loopCount < base.Items.Count; loopCount++)
        {
            base.Items[loopCount].Checked = value;
        }
    }

    /// <summary>
    /// The KeyCode mask strips modifier bits, so Shift+Enter or Ctrl+Enter also match. Returning
    /// true consumes the key, so KeyDown does not raise the same callbacks a second time.
    /// </summary>
    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,
        System.Windows.Forms.Keys keyData)
    {
        if (this.enterActivates)
        {
            if ((keyData & System.Windows.Forms.Keys.KeyCode) == System.Windows.Forms.Keys.Enter)
            {
                RaiseItemActivated();
                RaiseColumnEvent(StringTable.GetString(-1404627206));
                return true;
            }
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Needs a selection. It then raises double-clicked, activated and the column event in that
    /// order. Any handler exception is shown by ShowError instead of escaping the mouse event.
    /// </summary>
    private void SortableListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (base.SelectedItems.Count == 0)
            {
                return;
            }

            RaiseItemDoubleClicked();
            RaiseItemActivated();
            RaiseColumnEvent(StringTable.GetString(-1404627223));
        }
        catch (System.Exception exception)
        {
            AppHelpers.ShowError(this, exception);
        }
    }
    /// <summary>
    /// Each key is checked separately. Enter raises activated plus a column event, Delete raises
    /// only a column event, and F2 raises activated plus its own column event. The finally block
    /// resets the cursor to Default even if a handler throws.
    /// </summary>
    private void SortableListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                RaiseItemActivated();
                RaiseColumnEvent(StringTable.GetString(-1404627206));
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                RaiseColumnEvent(StringTable.GetString(-1404627425));
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                RaiseItemActivated();
                RaiseColumnEvent(StringTable.GetString(-1404627405));
            }
        }
        catch (System.Exception exception)
        {
            AppHelpers.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
    /// <summary>
    /// Every header image is reset to index 0 first, even when sorting is disabled. With sorting
    /// on, a click on the current sort column flips Ascending to Descending and any other order to
    /// Ascending; a new column starts Ascending. Example: a click on column 2 while it is sorted
    /// ascending gives Descending and image 2.
    /// </summary>
    private void SortableListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
        for (int loopCount = 0; loopCount < base.Columns.Count; loopCount++)
        {
            base.Columns[loopCount].ImageIndex = 0;
        }

        if (this.GetSortingEnabled())
        {
            if (e.Column == this.GetColumnSorter().GetSortColumn())
            {
                if (this.GetColumnSorter().GetOrder() == System.Windows.Forms.SortOrder.Ascending)
                {
                    this.GetColumnSorter().SetOrder(System.Windows.Forms.SortOrder.Descending);
                }
                else
                {
                    this.GetColumnSorter().SetOrder(System.Windows.Forms.SortOrder.Ascending);
                }
            }
            else
            {
                this.GetColumnSorter().SetSortColumn(e.Column);
                this.GetColumnSorter().SetOrder(System.Windows.Forms.SortOrder.Ascending);
            }

            this.Sort();

            int imageIndex = -1;
            switch (this.GetColumnSorter().GetOrder())
            {
                case System.Windows.Forms.SortOrder.Ascending:
                    {
                        imageIndex = 1;
                        break;
                    }
                case System.Windows.Forms.SortOrder.Descending:
                    {
                        imageIndex = 2;
                        break;
                    }
                case System.Windows.Forms.SortOrder.None:
                    {
                        imageIndex = 0;
                        break;
                    }
            }

            base.Columns[e.Column].ImageIndex = imageIndex;
        }
    }

    /// <summary>
    /// Scrolls with EnsureVisible so the new selection after a removal is on screen.
    /// </summary>
    private void FocusAndSelect(System.Windows.Forms.ListViewItem listViewItem)
    {
        listViewItem.Selected = true;
        listViewItem.Focused = true;
        base.EnsureVisible(listViewItem.Index);
    }

    /// <summary>
    /// The event args carry the first selected item, or no item when nothing is selected.
    /// RaiseItemActivated builds its args the same way.
    /// </summary>
    private void RaiseItemDoubleClicked()
    {
        if (this.itemDoubleClicked != null)
        {
            ListItemEventArgs listViewEventArgs = new ListItemEventArgs();
            if (0 < this.SelectedItems.Count)
            {
                listViewEventArgs.SetListItem(this.SelectedItems[0]);
            }

            this.itemDoubleClicked(this, listViewEventArgs);
        }
    }
    private void RaiseItemActivated()
    {
        if (this.itemActivated != null)
        {
            ListItemEventArgs listViewEventArgs = new ListItemEventArgs();
            if (0 < this.SelectedItems.Count)
            {
                listViewEventArgs.SetListItem(this.SelectedItems[0]);
            }

            this.itemActivated(this, listViewEventArgs);
        }
    }
    /// <summary>
    /// The text identifies the gesture. Enter passes the same key from both ProcessCmdKey and
    /// KeyDown, so listeners see one text however Enter was handled.
    /// </summary>
    private void RaiseColumnEvent(string text)
    {
        if (this.columnEvent != null)
        {
            ListItemTextEventArgs eventArgs = new ListItemTextEventArgs();
            if (0 < this.SelectedItems.Count)
            {
                eventArgs.SetListItem(this.SelectedItems[0]);
            }

            eventArgs.SetItemText(text);

            this.columnEvent(this, eventArgs);
        }
    }
}
