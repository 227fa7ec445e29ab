using Mobile.ShoppingList.Aspects.UI;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE.SenseAPIs;
using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Contains implementation for the product groups window
/// </summary>
public sealed class MainForm : MainForm3
{
    #region fields

    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu;
    private ContextMenu contextMenu;
    private MenuItem editMenuItem;
    private MenuItem removeMenuItem;
    private MenuItem backMenuItem;
    private MenuItem addMenuItem;
    private ItemCollection productGroups;
    private SenseHeaderControl header;
    private SenseListControl list;

    #endregion

    #region constructor

    public MainForm()
    {
        InitializeComponent();

        SuspendLayout();

        header = new SenseHeaderControl();
        list = new SenseListControl();

        header.Dock = DockStyle.Top;
        header.Name = StringDecryptor.DecodeString(-538656989);
        header.Text = StringDecryptor.DecodeString(-538660495);

        list.Dock = DockStyle.Fill;
        list.Name = StringDecryptor.DecodeString(-538660516);
        list.MinimumMovement = 15;
        list.ThreadSleep = 100;
        list.Velocity = 0.9f;
        list.Springback = 0.35f;
        list.MouseDown += ProductGroupMouseDown;
        list.OnBeforeShowItemChildren += BeforeShowProductGroupItems;
        list.OnShowItemChildren += ShowProductGroupItems;
        list.OnHideItemChildren += HideProductGroupItems;

        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(list);
        Controls.Add(header);

        ResumeLayout(false);

        productGroups = new ItemCollection();
    }

    #endregion

    #region designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        mainMenu = new MainMenu();
        contextMenu = new ContextMenu();
        editMenuItem = new MenuItem();
        removeMenuItem = new MenuItem();
        backMenuItem = new MenuItem();
        addMenuItem = new MenuItem();

        SuspendLayout();

        mainMenu.MenuItems.Add(backMenuItem);
        mainMenu.MenuItems.Add(addMenuItem);

        contextMenu.MenuItems.Add(editMenuItem);
        contextMenu.MenuItems.Add(removeMenuItem);

        editMenuItem.Text = StringDecryptor.DecodeString(-538657209);
        editMenuItem.Click += EditProductGroup;

        removeMenuItem.Text = StringDecryptor.DecodeString(-538657092);
        removeMenuItem.Click += RemoveProductGroupClick;

        backMenuItem.Text = StringDecryptor.DecodeString(-538660426);
        backMenuItem.Click += GoBack;

        addMenuItem.Text = StringDecryptor.DecodeString(-538660070);
        addMenuItem.Click += AddProductGroup;

        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        AutoScroll = true;
        ClientSize = new System.Drawing.Size(240, 268);
        Menu = mainMenu;
        Name = StringDecryptor.DecodeString(-538660080);
        Text = StringDecryptor.DecodeString(-538657003);
        Closed += FormClosedHandler;
        Load += FormLoadHandler;
        Closing += FormClosingHandler;

        ResumeLayout(false);
    }

    #endregion

    #region methods

        
    [UIProcess]
    private void AddProductGroup(object sender, EventArgs e)
    {
        var productGroup = new ShoppingItem();

        using(var dialog = new AddItemForm(productGroup))
        {
            dialog.Owner = this;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        // Reached only when the dialog was not cancelled; a cancelled dialog adds neither an entry
        // nor a panel.
        productGroups.Add(productGroup);

        var panel = CreateProductGroupPanel(productGroup);

        list.BeginUpdate();
        list.AddItem(panel);
        list.EndUpdate();

        SortProductGroups();
    }

        
    [UIProcess]
    private void EditProductGroup(object sender, EventArgs e)
    {
        var panel = (SensePanelMoreItem)list.FocusedItem;
        var productGroup = (ShoppingItem)panel.Tag;

        using (var dialog = new AddItemForm(productGroup))
        {
            dialog.Owner = this;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        // Runs after the dialog changed the name so the new name is stored before the panel text and
        // order are refreshed.
        productGroups.UpdateItem(productGroup);

        panel.PrimaryText = productGroup.GetName();

        SortProductGroups();
    }

        
    private void RemoveProductGroupClick(object sender, EventArgs e)
    {
        // Removal asks for confirmation first; answering No leaves the group and its panel
        // untouched.
        if(SenseMessageBox.Show(LocalizedStrings.GetRemoveProductGroupQuestion(), LocalizedStrings.GetQuestionCaption(), SenseMessageBoxButtons.YesNo) == DialogResult.No)
        {
            return;
        }

        RemoveProductGroup();
    }

    [UIProcess]
    private void RemoveProductGroup()
    {
        var panel = (SensePanelMoreItem)list.FocusedItem;
        var productGroup = (ShoppingItem)panel.Tag;

        // The entry leaves the collection before its panel is removed, keeping the
        // one-panel-per-entry pairing the sort relies on.
        productGroups.Remove(productGroup);

        list.BeginUpdate();
        list.RemoveItem(panel);
        list.EndUpdate();
    }

    [UIProcess]
    private void AddItem(object sender, EventArgs e)
    {
        var parentPanel = (SensePanelMoreItem)list.ParentFocusedItem;
        var productGroup = (ShoppingItem)parentPanel.Tag;
        var item = new ImportedItem(productGroup);

        using (var dialog = new ItemEntryForm2(productGroups, item))
        {
            dialog.Owner = this;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        // The dialog may have moved the item to a different group, so it is added to whichever group
        // it now belongs to; a panel is created only when that is the group on screen.
        item.GetShoppingItem().GetItems().Add(item);

        if (item.GetShoppingItem().Equals(productGroup))
        {
            var panel = CreateItemPanel(item);

            list.BeginUpdate();
            list.AddItem(panel);
            list.EndUpdate();

            SortItems();
        }
    }

    [UIProcess]
    private void EditItem(object sender, EventArgs e)
    {
        var panel = (SensePanelItem)list.FocusedItem;
        var item = (ImportedItem)panel.Tag;

        using (var dialog = new ItemEntryForm2(productGroups, item))
        {
            dialog.Owner = this;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        var parentPanel = (SensePanelMoreItem)list.ParentFocusedItem;
        var productGroup = (ShoppingItem)parentPanel.Tag;

        // The item stayed in the open group, so only its name and position change.
        if (item.GetShoppingItem().Equals(productGroup))
        {
            item.GetShoppingItem().GetItems().UpdateItem(item);
            panel.PrimaryText = item.GetName();
            SortItems();
            return;
        }

        // The item moved to another group: it leaves the open one and its panel is removed, since
        // it no longer belongs in this view.
        productGroup.GetItems().Remove(item);
        item.GetShoppingItem().GetItems().Add(item);

        list.BeginUpdate();
        list.RemoveItem(panel);
        list.EndUpdate();
    }

    [UIProcess]
    private void DeleteItem(object sender, EventArgs e)
    {
        var panel = (SensePanelItem)list.FocusedItem;
        var item = (ImportedItem)panel.Tag;

        item.GetShoppingItem().GetItems().Remove(item);

        list.BeginUpdate();
        list.RemoveItem(panel);
        list.EndUpdate();
    }

    [UIProcess]
    private void GoBack(object sender, EventArgs e)
    {
        var text = header.Text;

        if (text == StringDecryptor.DecodeString(-538660495))
        {
            Close();
        }
        else if (text == StringDecryptor.DecodeString(-538660539))
        {
            list.ShowParent();
        }
        else
        {
            // The header holds only the two decoded texts set by this form, so any other value
            // means the view state was lost.
            throw new InvalidProgramException();
        }
    }

    #region Mouse Handlers

    private void ProductGroupMouseDown(object sender, MouseEventArgs e)
    {
        var point = new System.Drawing.Point(e.X, e.Y);

        // Scans from the first visible row; the return below ends the scan at the first row that
        // no longer overlaps the list's client area, so only on-screen rows are hit-tested.
        for(int index = list.TopIndex; index < list.Count; index++)
        {
            var panel = (SensePanelMoreItem)list[index];

            if (!list.ClientRectangle.IntersectsWith(panel.ClientRectangle))
            {
                return;
            }

            if (!panel.ClientRectangle.Contains(point))
            {
                continue;
            }

            var layout = new NativeLayout();
            layout.Size = (uint)System.Runtime.InteropServices.Marshal.SizeOf(layout);
            layout.Handle = list.Handle;
            layout.X = point.X;
            layout.Y = point.Y;
            layout.Flags = GestureFlags.ReturnCommand;

            // A result of 1000 means the press was held long enough to count as a tap-and-hold
            // gesture; any other result leaves the press to the list as an ordinary tap or scroll.
            if (ShellNativeMethods.SHRecognizeGesture(layout) == 1000)
            {
                contextMenu.Show(list, point);

                // Sends the row a mouse-up once the context menu closes, so the row does not stay
                // drawn as pressed after the menu took the input.
                panel.OnMouseUp(point.X, point.Y);

                return;
            }
        }
    }

    private void ItemMouseDown(object sender, MouseEventArgs e)
    {
        var point = new System.Drawing.Point(e.X, e.Y);

        // Same hold detection as the product-group view, but rows here are item panels; the
        // handler is swapped in and out by the show and hide handlers, so the cast below matches
        // the current view.
        for (int index = list.TopIndex; index < list.Count; index++)
        {
            var panel = (SensePanelItem)list[index];

            if (!list.ClientRectangle.IntersectsWith(panel.ClientRectangle))
            {
                return;
            }

            if (!panel.ClientRectangle.Contains(point))
            {
                continue;
            }

            var layout = new NativeLayout();
            layout.Size = (uint)System.Runtime.InteropServices.Marshal.SizeOf(layout);
            layout.Handle = list.Handle;
            layout.X = point.X;
            layout.Y = point.Y;
            layout.Flags = GestureFlags.ReturnCommand;

            if (ShellNativeMethods.SHRecognizeGesture(layout) == 1000)
            {
                contextMenu.Show(list, point);

                panel.OnMouseUp(point.X, point.Y);

                return;
            }
        }
    }

    #endregion

    #region Panel Creation

    private SensePanelMoreItem CreateProductGroupPanel(ShoppingItem productGroup)
    {
        // A fresh GUID names each panel so names never collide between groups or items with the
        // same text.
        var panel = new SensePanelMoreItem(Guid.NewGuid().ToString());
        panel.PrimaryText = productGroup.GetName();
        panel.Tag = productGroup;
        panel.ButtonAnimation = true;
        // Only part of the row acts as the button, leaving the rest free for the press-and-hold
        // handling.
        panel.ProcessEntireButton = false;
        return panel;
    }

    private SensePanelItem CreateItemPanel(ImportedItem item)
    {
        var panel = new SensePanelItem(Guid.NewGuid().ToString());
        panel.PrimaryText = item.GetName();
        panel.Tag = item;
        panel.ButtonAnimation = true;
        return panel;
    }

    #endregion

    #region Sorting

    /// <summary>
    /// Panels are not moved; instead each panel at a given index takes the name and tag of the group
    /// at the same sorted position. This relies on the control holding exactly one panel per entry
    /// in productGroups, in the same count.
    /// </summary>
    private void SortProductGroups()
    {
        var sorted = productGroups.OrderBy(productGroup => productGroup.GetName()).ToArray();
        for (int index = 0; index < sorted.Length; index++)
        {
            var panel = (SensePanelMoreItem)list[index];
            var current = (ShoppingItem)panel.Tag;
            // Only rewrites panels whose tag differs, so an already ordered list costs no redraw
            // of its text.
            if (!current.Equals(sorted[index]))
            {
                panel.PrimaryText = sorted[index].GetName();
                panel.Tag = sorted[index];
            }
        }
    }

    /// <summary>
    /// Item-level version of the reorder above; it assumes the visible rows are the children of the
    /// focused parent, one per item of that group.
    /// </summary>
    private void SortItems()
    {
        var parentPanel = (SensePanelMoreItem)list.ParentFocusedItem;
        var productGroup = (ShoppingItem)parentPanel.Tag;
        var sorted = productGroup.GetItems().OrderBy(item => item.GetName()).ToArray();
        for (int index = 0; index < sorted.Length; index++)
        {
            var panel = (SensePanelItem)list[index];
            var current = (ImportedItem)panel.Tag;
            if (!current.Equals(sorted[index]))
            {
                panel.PrimaryText = sorted[index].GetName();
                panel.Tag = sorted[index];
            }
        }
    }

    #endregion

    #region List Children

    [UIProcess]
    private void BeforeShowProductGroupItems(SenseListControl.ISenseListItem listItem, ref bool cancel)
    {
        var parentPanel = (SensePanelMoreItem)listItem;
        var productGroup = (ShoppingItem)parentPanel.Tag;
        var sorted = productGroup.GetItems().OrderBy(item => item.GetName()).ToArray();

        // Reuses the child panels already attached to the parent and creates panels only for items
        // beyond them, so reopening a group never duplicates rows. Children beyond the item count
        // are left as they are.
        for (int index = 0; index < sorted.Length; index++)
        {
            if (index < parentPanel.Children.Count)
            {
                var panel = (SensePanelItem)parentPanel.Children[index];
                panel.PrimaryText = sorted[index].GetName();
                panel.Tag = sorted[index];
            }
            else
            {
                var panel = CreateItemPanel(sorted[index]);
                parentPanel.Children.Add(panel);
            }
        }
    }

    [UIProcess]
    private void ShowProductGroupItems(SenseListControl.ISenseListItem listItem)
    {
        // The header text doubles as the view state: GoBack compares it against the same two
        // decoded strings to decide between closing the window and returning to the parent.
        header.Text = StringDecryptor.DecodeString(-538660539);

        // Each handler is removed before its counterpart is added so a menu command is never bound
        // to both the group-level and item-level action at once; the hide handler must undo exactly
        // these pairs.
        list.MouseDown -= ProductGroupMouseDown;
        list.MouseDown += ItemMouseDown;

        addMenuItem.Click -= AddProductGroup;
        addMenuItem.Click += AddItem;

        editMenuItem.Click -= EditProductGroup;
        editMenuItem.Click += EditItem;

        removeMenuItem.Click -= RemoveProductGroupClick;
        removeMenuItem.Click += DeleteItem;
    }

    [UIProcess]
    private void HideProductGroupItems(SenseListControl.ISenseListItem listItem)
    {
        header.Text = StringDecryptor.DecodeString(-538660495);

        list.MouseDown -= ItemMouseDown;
        list.MouseDown += ProductGroupMouseDown;

        addMenuItem.Click -= AddItem;
        addMenuItem.Click += AddProductGroup;

        editMenuItem.Click -= EditItem;
        editMenuItem.Click += EditProductGroup;

        removeMenuItem.Click -= DeleteItem;
        removeMenuItem.Click += RemoveProductGroupClick;
    }

    #endregion

    #region Form Events

    [UIProcess]
    private void FormLoadHandler(object sender, EventArgs e)
    {
        // Panels are added in collection order between one Begin/EndUpdate pair so the list
        // redraws once.
        list.BeginUpdate();

        for (int index = 0; index < productGroups.Count; index++)
        {
            var panel = CreateProductGroupPanel(productGroups.GetItem(index));
            list.AddItem(panel);
        }

        list.EndUpdate();
    }

    [UIProcess]
    private void FormClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Panels are cleared while the form is still open, before the control itself is disposed
        // after closing.
        list.Clear();
    }

    [UIProcess]
    private void FormClosedHandler(object sender, EventArgs e)
    {
        list.Dispose();
    }

    #endregion

    #endregion
}
