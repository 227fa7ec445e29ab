/*
 * Runs the main shopping-list screen: a header, an input row with a text box plus add and import
 * buttons, a thin separator, and a scrolling list of checkbox rows, with a main menu and a
 * long-press context menu. Every change goes through _shoppingItems and then calls populateList.
 * Such changes include typing or importing items, ticking a box, editing, deleting, clearing,
 * changing options and returning from the two management dialogs. populateList reloads the store
 * for the current grouping, sorts it, and rebuilds every row. _displayOptions is read by loading,
 * sorting and row visibility. The constructor sets it before the Load event triggers the first
 * rebuild.
 */
using Mobile.ShoppingList.Aspects.UI;
using Mobile.ShoppingList.Windows.Forms;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;
using StedySoft.SenseSDK.DrawingCE.SenseAPIs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class MainForm4 : MainForm3
{
    /// <summary>
    /// Compared with the return of SHRecognizeGesture in senseListView_MouseDown; only this value
    /// opens the context menu.
    /// </summary>
    private const uint ContextMenuGesture = 1000;

    /// <summary>
    /// Holds the grouping, sorting and checked-item filter. The same instance is passed to
    /// ListOptionsForm, and populateList reads it afresh each time it runs.
    /// </summary>
    private ListDisplayOptions _displayOptions;
    /// <summary>
    /// Replaced by a new ValidatedList on every populateList call, so a reference to an older
    /// instance is not the one later handlers use.
    /// </summary>
    private ValidatedList _shoppingItems;

    private StedySoft.SenseSDK.SenseHeaderControl headerControl;
    private System.Windows.Forms.Panel inputPanel;
    private StedySoft.SenseSDK.SenseTextboxControl inputbox;
    private ImageButton addButton;
    private AlternateImageButton importButton;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.Label separatorLine;
    private StedySoft.SenseSDK.SenseListControl senseListView;
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.MainMenu _mainMenu;
    private System.Windows.Forms.MenuItem _menuFile;
    private System.Windows.Forms.MenuItem _menuItemAbout;
    private System.Windows.Forms.MenuItem _menuItemExit;
    private System.Windows.Forms.ContextMenu _contextMenu;
    private System.Windows.Forms.MenuItem _menuItemEdit;
    private System.Windows.Forms.MenuItem _menuItemDelete;
    private System.Windows.Forms.MenuItem _menuEdit;
    private System.Windows.Forms.MenuItem _menuItemClearList;
    private System.Windows.Forms.MenuItem _menuItemClearCheckedItems;
    private System.Windows.Forms.MenuItem _menuItemMenuManage;
    private System.Windows.Forms.MenuItem _menuItemShops;
    private System.Windows.Forms.MenuItem _menuItemProductGroups;
    private System.Windows.Forms.MenuItem _menuItemSettings;

    public MainForm4()
    {
        // InitializeComponent builds the menus and hooks the form events first; the visible
        // controls are created and laid out below.
        this.InitializeComponent();

        this.headerControl = new global::StedySoft.SenseSDK.SenseHeaderControl();
        this.inputPanel = new global::System.Windows.Forms.Panel();
        this.inputbox = new global::StedySoft.SenseSDK.SenseTextboxControl();
        this.addButton = new ImageButton();
        this.importButton = new AlternateImageButton();
        this.separatorPanel = new global::System.Windows.Forms.Panel();
        this.separatorLine = new global::System.Windows.Forms.Label();
        this.senseListView = new global::StedySoft.SenseSDK.SenseListControl();
        // Layout is suspended on both panels and the form while properties are set, then resumed
        // together at the end, so docking is worked out once.
        this.inputPanel.SuspendLayout();
        this.separatorPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerControl
        // 
        this.headerControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerControl.Name = "headerControl";
        this.headerControl.Text = "Einkaufsliste";
        // 
        // inputPanel
        // 
        this.inputPanel.BackColor = SenseColors.List_Background;
        this.inputPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.inputPanel.Name = "inputPanel";
        this.inputPanel.Size = new System.Drawing.Size(200, 40);
        // 
        // inputbox
        // 
        this.inputbox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.inputbox.Location = new System.Drawing.Point(8, 8);
        // The 40-character cap applies only to text typed here; imported items never pass through
        // this box.
        this.inputbox.MaxLength = 40;
        this.inputbox.Name = "inputbox";
        this.inputbox.Size = new System.Drawing.Size(160, 32);
        // Enter in the text box adds the typed item, just as the add button does.
        this.inputbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.inputBox_KeyPress);
        // 
        // addButton
        // 
        this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.addButton.Location = new System.Drawing.Point(172, 8);
        this.addButton.Name = "addButton";
        this.addButton.Size = new System.Drawing.Size(28, 28);
        this.addButton.Click += new System.EventHandler(this.addButton_Click);
        // 
        // importButton
        // 
        this.importButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.importButton.Location = new System.Drawing.Point(204, 8);
        this.importButton.Name = "importButton";
        this.importButton.Size = new System.Drawing.Size(28, 28);
        this.importButton.Click += new System.EventHandler(this.importButton_Click);
        // 
        // separatorPanel
        // 
        this.separatorPanel.BackColor = SenseColors.List_Background;
        this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.separatorPanel.Name = "separatorPanel";
        this.separatorPanel.Size = new System.Drawing.Size(200, 8);
        // 
        // separatorLine
        // 
        this.separatorLine.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.separatorLine.BackColor = System.Drawing.Color.LightGray;
        this.separatorLine.Location = new System.Drawing.Point(8, 4);
        this.separatorLine.Name = "separatorLine";
        this.separatorLine.Size = new System.Drawing.Size(184, 1);
        // 
        // senseListView
        // 
        this.senseListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.senseListView.Name = "senseListView";
        this.senseListView.MinimumMovement = 15;
        this.senseListView.ThreadSleep = 100;
        this.senseListView.Velocity = 0.9f;
        this.senseListView.Springback = 0.35f;
        this.senseListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.senseListView_MouseDown);
        // 
        // MainForm4
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        // Docked controls are placed in reverse order of addition. The header, added last, takes
        // the very top, then the input panel, then the separator, and the Fill list gets the
        // remaining space.
        this.Controls.Add(this.senseListView);
        this.Controls.Add(this.separatorPanel);
        this.separatorPanel.Controls.Add(this.separatorLine);
        this.Controls.Add(this.inputPanel);
        this.inputPanel.Controls.Add(this.inputbox);
        this.inputPanel.Controls.Add(this.addButton);
        this.inputPanel.Controls.Add(this.importButton);
        this.Controls.Add(this.headerControl);
        this.inputPanel.ResumeLayout(false);
        this.separatorPanel.ResumeLayout(false);
        this.ResumeLayout(false);

        // Reading inputbox.Handle creates the text box's native window here if it does not exist
        // yet.
        SIP.Enable(this.inputbox.Handle);
        // Must be assigned before loadShoppingItems, which switches on its Grouping.
        this._displayOptions = new ListDisplayOptions();
        this._shoppingItems = this.loadShoppingItems();
    }

    /// <summary>
    /// Builds the Edit and File menus of the main menu and the two-entry context menu shown on long
    /// press, and hooks the form's Load, Closing and Closed events.
    /// </summary>
    private void InitializeComponent()
    {
        this._mainMenu = new global::System.Windows.Forms.MainMenu();

        this._menuEdit = new global::System.Windows.Forms.MenuItem();
        this._menuItemClearList = new global::System.Windows.Forms.MenuItem();
        this._menuItemClearCheckedItems = new global::System.Windows.Forms.MenuItem();
        this._menuItemMenuManage = new global::System.Windows.Forms.MenuItem();
        this._menuItemShops = new global::System.Windows.Forms.MenuItem();
        this._menuItemProductGroups = new global::System.Windows.Forms.MenuItem();

        this._menuFile = new global::System.Windows.Forms.MenuItem();
        this._menuItemAbout = new global::System.Windows.Forms.MenuItem();
        this._menuItemExit = new global::System.Windows.Forms.MenuItem();

        this._contextMenu = new global::System.Windows.Forms.ContextMenu();
        this._menuItemEdit = new global::System.Windows.Forms.MenuItem();
        this._menuItemDelete = new global::System.Windows.Forms.MenuItem();
        this._menuItemSettings = new global::System.Windows.Forms.MenuItem();

        this.SuspendLayout();
        // 
        // _mainMenu
        // 
        this._mainMenu.MenuItems.Add(this._menuEdit);
        this._mainMenu.MenuItems.Add(this._menuFile);
        // 
        // _menuEdit
        // 
        this._menuEdit.MenuItems.Add(this._menuItemClearList);
        this._menuEdit.MenuItems.Add(this._menuItemClearCheckedItems);
        this._menuEdit.MenuItems.Add(this._menuItemMenuManage);
        this._menuEdit.MenuItems.Add(this._menuItemShops);
        this._menuEdit.MenuItems.Add(this._menuItemProductGroups);
        this._menuEdit.Text = "Bearbeiten";
        this._menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
        // 
        // _menuItemClearList
        // 
        this._menuItemClearList.Text = "Liste löschen";
        this._menuItemClearList.Click += new System.EventHandler(this.menuItemListeLoeschen_Click);
        // 
        // _menuItemClearCheckedItems
        // 
        this._menuItemClearCheckedItems.Text = "Abgehakte entfernen";
        this._menuItemClearCheckedItems.Click += new System.EventHandler(this.menuItemAbgehakteLoeschen_Click);
        // 
        // _menuItemMenuManage
        // 
        this._menuItemMenuManage.Text = "Verwalten";
        // 
        // _menuItemShops
        // 
        this._menuItemShops.Text = "&Einkaufsstätten";
        this._menuItemShops.Click += new System.EventHandler(this.menuItem_ManageShops_Click);
        // 
        // _menuItemProductGroups
        // 
        this._menuItemProductGroups.Text = "P&roduktgruppe";
        this._menuItemProductGroups.Click += new System.EventHandler(this.menuItem_ManageProductGroups_Click);
        // 
        // _menuFile
        // 
        this._menuFile.MenuItems.Add(this._menuItemSettings);
        this._menuFile.MenuItems.Add(this._menuItemAbout);
        this._menuFile.MenuItems.Add(this._menuItemExit);
        this._menuFile.Text = "Datei";
        // 
        // _menuItemAbout
        // 
        this._menuItemAbout.Text = "Zurücksetzen";
        this._menuItemAbout.Click += new System.EventHandler(this.menuItem_About_Click);
        // 
        // _menuItemExit
        // 
        this._menuItemExit.Text = "Beenden";
        this._menuItemExit.Click += new System.EventHandler(this.menuItem_Finish_Click);
        // 
        // _contextMenu
        // 
        this._contextMenu.MenuItems.Add(this._menuItemEdit);
        this._contextMenu.MenuItems.Add(this._menuItemDelete);
        // 
        // _menuItemEdit
        // 
        this._menuItemEdit.Text = "Bearbeiten";
        this._menuItemEdit.Click += new System.EventHandler(this.menuItem_Edit_Click);
        // 
        // _menuItemDelete
        // 
        this._menuItemDelete.Text = "Entfernen";
        this._menuItemDelete.Click += new System.EventHandler(this.menuItem_Delete_Click);
        // 
        // _menuItemSettings
        // 
        this._menuItemSettings.Text = "Optionen";
        this._menuItemSettings.Click += new System.EventHandler(this.menuItem_Settings_Click);
        // 
        // MainForm4
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Menu = this._mainMenu;
        this.Name = "MainForm";
        this.Text = "Einkaufsliste";
        this.Closed += new System.EventHandler(this.MainForm_Closed);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
        this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        // components is disposed only on an explicit Dispose call, not from the finalizer path.
        if (disposing)
        {
            if (this.components != null)
                this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void addInputItem()
    {
        // Leading and trailing spaces are dropped; empty or whitespace-only input returns early
        // and leaves the box unchanged.
        string productName = this.inputbox.Text.Trim();
        if (string.IsNullOrEmpty(productName))
            return;

        var newItem = new ShoppingItem2(productName);
        this._shoppingItems.Add(newItem);
        this.populateList();
        // The box is cleared only after the item was added and the list rebuilt.
        this.inputbox.Text = string.Empty;
    }

    private SensePanelCheckboxItem createListItemFrom(ShoppingItem2 item)
    {
        // Each row gets a fresh GUID string as its key, so rows from one rebuild never share a key
        // with rows from another.
        var listItem = new SensePanelCheckboxItem(Guid.NewGuid().ToString());
        listItem.PrimaryText = item.GetName();
        listItem.Status = item.IsPurchased() ? ItemStatus.On : ItemStatus.Off;
        // The model item rides in Tag; every handler below casts it back to reach the
        // ShoppingItem2 behind a row.
        listItem.Tag = item;

        listItem.ButtonAnimation = true;
        listItem.ProcessEntireButton = false;
        // Ticking or unticking raises OnListItemStatusChanged, which stores the change and
        // rebuilds the whole list.
        listItem.OnStatusChanged += new SensePanelCheckboxItem.StatusEventHandler(this.OnListItemStatusChanged);
        return listItem;
    }

    [UIProcess]
    private void clearList()
    {
        this._shoppingItems.Clear();
        this.populateList();
    }

    [UIProcess]
    private void removeCheckedItems()
    {
        this._shoppingItems.RemovePurchased();
        this.populateList();
    }

    private void populateList()
    {
        // The entries are reloaded for the current grouping option on every refresh, so a
        // grouping change made in the settings dialog takes effect here; anything held only in the
        // old _shoppingItems instance and not kept by ValidatedList is lost at this point.
        _shoppingItems = loadShoppingItems();

        var shoppingItems = getSortedItems(_shoppingItems);

        // Items are grouped by GetGroupName(); the sort in getSortedItems orders by the same key
        // first, so each key forms one run and the groups come out in sorted order.
        var grouped =
            from item in shoppingItems
            group item by item.GetGroupName() into g
            select new Pair<string, IGrouping<string, ShoppingItem2>>(g.Key, g);

        // The scroll position is saved before Clear and restored after the rows are added again,
        // so the view stays near where it was.
        var topIndex = this.senseListView.TopIndex;
        this.senseListView.BeginUpdate();
        this.senseListView.Clear();
        foreach (var group in grouped)
        {
            ExpandablePanel header = null;
            // With NoGrouping no header is added, but the loop still runs once per group name, so
            // items stay ordered by that key without visible separators.
            if (_displayOptions.Grouping != GroupingOption.NoGrouping)
            {
                header = new ExpandablePanel();
                // A null or empty group name is shown with the title "(ohne)".
                header.SetTitle(!string.IsNullOrEmpty(group.GetFirst()) ? group.GetFirst() : "(ohne)");
                header.OnClick += HeaderClicked;
                this.senseListView.AddItem(header);
            }
            foreach (var item in group.GetSecond())
            {
                var listItem = this.createListItemFrom(item);
                // Rows under a collapsed header are hidden regardless of the filter; otherwise
                // shouldItemBeVisible decides.
                if (header != null && header.GetState() == ExpansionState.Collapsed)
                {
                    listItem.Visible = false;
                }
                else
                {
                    listItem.Visible = this.shouldItemBeVisible(listItem);
                }
                this.senseListView.AddItem(listItem);
            }
        }
        this.senseListView.TopIndex = topIndex;
        this.senseListView.EndUpdate();
    }

    /// <summary>
    /// Sorts by group name, then by name, with the unchecked-first mode putting false before true.
    /// For example, one group holding Milk (bought), Bread and Eggs gives Bread, Eggs, Milk. Any
    /// other Sorting value throws InvalidProgramException.
    /// </summary>
    private ShoppingItem2[] getSortedItems(IEnumerable<ShoppingItem2> source)
    {
        switch (_displayOptions.Sorting)
        {
            case SortingOption.OrderByItemName:
                // Both sort modes order by group name first because populateList groups on that key;
                // dropping it would split one group into several headers.
                source = source.OrderBy(_ => _.GetGroupName()).ThenBy(_ => _.GetName());
                break;
            case SortingOption.OrderByItemNameUncheckedFirst:
                source = source.OrderBy(_ => _.GetGroupName()).ThenBy(_ => _.IsPurchased()).ThenBy(_ => _.GetName());
                break;
            default: throw new InvalidProgramException();
        }
        // Materializes the sorted sequence so the grouping in populateList enumerates a fixed
        // array.
        return source.ToArray();
    }

    /// <summary>
    /// Hidden purchased rows stay in the list control, which lets HeaderClicked re-apply this check
    /// when a group is expanded again.
    /// </summary>
    private bool shouldItemBeVisible(SenseListControl.ISenseListItem listItem)
    {
        var item = (ShoppingItem2)listItem.Tag;
        switch (_displayOptions.CheckedItems)
        {
            case CheckedItemsOption.ShowAll:
                return true;
            case CheckedItemsOption.ShowUncheckItemsOnly:
                return !item.IsPurchased();
            default: throw new InvalidProgramException();
        }
    }

    /// <summary>
    /// Maps each GroupingOption to the matching GroupingKind and builds a new store on every call;
    /// an unmapped option throws InvalidProgramException.
    /// </summary>
    private ValidatedList loadShoppingItems()
    {
        switch (_displayOptions.Grouping)
        {
            case GroupingOption.NoGrouping: return new ValidatedList(GroupingKind.NoGrouping);
            case GroupingOption.GroupByProductGroup: return new ValidatedList(GroupingKind.GroupedByProductGroup);
            case GroupingOption.GroupByShop: return new ValidatedList(GroupingKind.GroupedByShop);
            default: throw new InvalidProgramException();
        }
    }

    [UIProcess]
    private void MainForm_Load(object sender, EventArgs e)
    {
        // First fill of the list, after the constructor has already set _displayOptions.
        this.populateList();
    }

    [UIProcess]
    private void MainForm_Closing(object sender, CancelEventArgs e)
    {
        // Rows are removed while closing; the control itself is disposed afterwards in
        // MainForm_Closed.
        this.senseListView.Clear();
    }

    [UIProcess]
    private void MainForm_Closed(object sender, EventArgs e)
    {
        this.senseListView.Dispose();
    }

    [UIProcess]
    private void inputBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        // '\r' is the character the Enter key delivers to KeyPress.
        if (e.KeyChar == '\r')
            this.addInputItem();
    }

    [UIProcess]
    private void addButton_Click(object sender, EventArgs e)
    {
        this.addInputItem();
    }

    [UIProcess]
    private void importButton_Click(object sender, EventArgs e)
    {
        // A Cancel result leaves the list untouched. Otherwise each picked entry becomes a new
        // ShoppingItem2 with the picked name and product id, and a single rebuild follows once all
        // are added.
        IList<ImportedItem> importedItems;
        using (var picker = new ItemPickerForm())
        {
            picker.Owner = this;
            if (picker.ShowDialog() == DialogResult.Cancel)
                return;
            // The selection is read before the using block disposes the picker.
            importedItems = picker.GetSelectedItems();
        }

        for (int i = 0; i < importedItems.Count; i++)
        {
            var shoppingItem = new ShoppingItem2(importedItems[i].GetName());
            shoppingItem.SetProductId(importedItems[i].GetId());
            this._shoppingItems.Add(shoppingItem);
        }

        this.populateList();
    }

    [UIProcess]
    private void HeaderClicked(object sender)
    {
        // Reads the header's state as it stands when this handler runs.
        var clickedItem = (ExpandablePanel)sender;
        senseListView.BeginUpdate();
        // Walks the rows after the header until the next ExpandablePanel or the end of the list.
        // For example, with a header at 3, rows 4 to 6 and the next header at 7, only rows 4 to 6
        // change. They are hidden when the header is collapsed, or shown subject to the checked
        // filter otherwise.
        int index = clickedItem.Index + 1;
        for (; index < this.senseListView.Count; index++)
        {
            var item = this.senseListView[index] as ExpandablePanel;
            if (item != null)
                break;

            if (clickedItem.GetState() == ExpansionState.Collapsed)
                this.senseListView[index].Visible = false;
            else
                this.senseListView[index].Visible = this.shouldItemBeVisible(this.senseListView[index]);
        }
        senseListView.EndUpdate();
    }

    [UIProcess]
    private void OnListItemStatusChanged(object sender, ItemStatus status)
    {
        var senseItem = (SensePanelCheckboxItem)sender;
        var shoppingItem = (ShoppingItem2)senseItem.Tag;
        // The row's On status means purchased; the flag is set on the model item taken from Tag.
        shoppingItem.SetPurchased(status == ItemStatus.On);
        // UpdateItem runs after the purchased flag changes so the item is stored before the view is
        // rebuilt from the repository.
        this._shoppingItems.UpdateItem(shoppingItem);
        this.populateList();
    }

    private void senseListView_MouseDown(object sender, MouseEventArgs e)
    {
        // Scans from the first visible row for the checkbox row under the tap, skipping headers.
        // It returns at the first checkbox row whose rectangle lies outside the list's client
        // area.
        var p = new Point(e.X, e.Y);
        for (int i = this.senseListView.TopIndex; i < this.senseListView.Count; i++)
        {
            var item = this.senseListView[i] as SensePanelCheckboxItem;
            if (item == null)
                continue;
            if (!this.senseListView.ClientRectangle.IntersectsWith(item.ClientRectangle))
                return;
            if (item.ClientRectangle.Contains(p))
            {
                // The gesture structure carries the tap point in X and Y and its own byte
                // size in Size, which the native call needs to read the structure correctly.
                var gestureInfo = new NativeLayout();
                // The gesture call is given the tap point and the list's window handle.
                gestureInfo.Size = (uint)Marshal.SizeOf(gestureInfo);
                gestureInfo.Handle = this.senseListView.Handle;
                gestureInfo.X = p.X;
                gestureInfo.Y = p.Y;
                gestureInfo.Flags = GestureFlags.ReturnCommand;
                // The context menu opens only when the gesture call returns ContextMenuGesture.
                // The row then gets OnMouseUp at the same point and the scan ends.
                if (ShellNativeMethods.SHRecognizeGesture(gestureInfo) == ContextMenuGesture)
                {
                    this._contextMenu.Show(this.senseListView, p);
                    item.OnMouseUp(p.X, p.Y);
                    return;
                }
            }
        }
    }

    [UIProcess]
    private void menuItem_Edit_Click(object sender, EventArgs e)
    {
        // FocusedItem is cast to a checkbox row, whose Tag holds the model item being edited.
        var item = (SensePanelCheckboxItem)this.senseListView.FocusedItem;
        var shoppingItem = (ShoppingItem2)item.Tag;
        using (var fmRenameItem = new ItemEntryForm(shoppingItem))
        {
            fmRenameItem.Owner = this;
            // Cancel returns before the store is touched or the list rebuilt.
            if (fmRenameItem.ShowDialog() == DialogResult.Cancel)
                return;
        }
        // The edit dialog changes the item in place, so it is stored and the list rebuilt only
        // when the dialog is not cancelled.
        this._shoppingItems.UpdateItem(shoppingItem);
        this.populateList();
    }

    [UIProcess]
    private void menuItem_Delete_Click(object sender, EventArgs e)
    {
        var item = (SensePanelCheckboxItem)this.senseListView.FocusedItem;
        var shoppingItem = (ShoppingItem2)item.Tag;
        // Removes the model item from the store; the rebuild then drops its row.
        this._shoppingItems.Remove(shoppingItem);
        this.populateList();
    }

    [UIProcess]
    private void menuEdit_Popup(object sender, EventArgs e)
    {
        // Both clearing commands are disabled only when the store is empty; removing ticked items
        // stays enabled even if none is purchased.
        this._menuItemClearCheckedItems.Enabled = this._shoppingItems.Count != 0;
        this._menuItemClearList.Enabled = this._shoppingItems.Count != 0;
    }

    private void menuItemListeLoeschen_Click(object sender, EventArgs e)
    {
        // Only an explicit No aborts; any other result goes on to clear the list.
        if (SenseMessageBox.Show(LocalizedStrings.GetClearListQuestion(), LocalizedStrings.GetQuestionCaption(), SenseMessageBoxButtons.YesNo) == DialogResult.No)
            return;
        this.clearList();
    }

    private void menuItemAbgehakteLoeschen_Click(object sender, EventArgs e)
    {
        // Only an explicit No aborts; any other result removes the purchased items.
        if (SenseMessageBox.Show(LocalizedStrings.GetRemoveCheckedItemsQuestion(), LocalizedStrings.GetQuestionCaption(), SenseMessageBoxButtons.YesNo) == DialogResult.No)
            return;
        this.removeCheckedItems();
    }

    [UIProcess]
    private void menuItem_Settings_Click(object sender, EventArgs e)
    {
        // The dialog gets the live _displayOptions. On any result except Cancel the list is
        // rebuilt, which also reloads the store for the grouping then in effect.
        using (var settingsForm = new ListOptionsForm(this._displayOptions))
        {
            settingsForm.Owner = this;
            if (settingsForm.ShowDialog() == DialogResult.Cancel)
                return;
        }
        this.populateList();
    }

    [UIProcess]
    private void menuItem_ManageShops_Click(object sender, EventArgs e)
    {
        // The list is rebuilt after this dialog closes, whatever result it returns.
        using (var form = new MainForm2())
        {
            form.Owner = this;
            form.ShowDialog();
        }
        this.populateList();
    }

    [UIProcess]
    private void menuItem_ManageProductGroups_Click(object sender, EventArgs e)
    {
        // The list is rebuilt after this dialog closes, whatever result it returns.
        using (var form = new MainForm())
        {
            form.Owner = this;
            form.ShowDialog();
        }
        this.populateList();
    }

    [UIProcess]
    private void menuItem_About_Click(object sender, EventArgs e)
    {
        // No rebuild follows this dialog.
        using (var form = new AboutForm())
        {
            form.Owner = this;
            form.ShowDialog();
        }
    }

    [UIProcess]
    private void menuItem_Finish_Click(object sender, EventArgs e)
    {
        // Ends the application from the File menu.
        Application.Exit();
    }
}
