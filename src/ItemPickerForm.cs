/*
 * Shows a two-level pick list. The top level has one expandable panel per entry in
 * smProductGroups. Expanding a panel fills it with checkbox children sorted by name, and checking
 * or unchecking one adds it to or removes it from smSelectedProducts, which GetSelectedItems hands
 * out. The header text ("Brands" or "Products") records which level is visible, and the OK menu
 * uses it to either close the dialog or step back up.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mobile.ShoppingList.Aspects.UI;
using Mobile.ShoppingList.Aspects.Validation;
using StedySoft.SenseSDK;

#endregion

public sealed class ItemPickerForm : MainForm3
{
    #region Private Fields

    /// <summary>
    /// Top-level entries; each one's ShoppingItem becomes the Tag of a panel whose GetItems later
    /// supplies that panel's children.
    /// </summary>
    private readonly ItemCollection smProductGroups;
    /// <summary>
    /// Selection shared by all panels; it is read when children are built and changed by checkbox
    /// events, and GetSelectedItems returns this same list object.
    /// </summary>
    private readonly IList<ImportedItem> smSelectedProducts;
    private readonly SenseHeaderControl senseHeader;
    private readonly SenseListControl senseList;

    #endregion

    #region Constructor

    public ItemPickerForm()
    {
        InitializeComponent();

        this.SuspendLayout();

        senseHeader = new SenseHeaderControl();
        senseList = new SenseListControl();
        
        senseHeader.Dock = DockStyle.Top;
        senseHeader.Name = "SenseHeader";
        senseHeader.Text = "Brands";
        senseList.Dock = DockStyle.Fill;
        senseList.Name = "SenseList";
        senseList.MinimumMovement = 15;
        senseList.ThreadSleep = 100;
        senseList.Velocity = 0.9f;
        senseList.Springback = 0.35f;
        senseList.OnBeforeShowItemChildren += senseList_OnBeforeShowItemChildren;
        senseList.OnShowItemChildren += senseList_OnShowItemChildren;
        senseList.OnHideItemChildren += senseList_OnHideItemChildren;

        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        // Docking is laid out from the last-added control backwards, so the header claims the top
        // strip before the list fills what remains.
        Controls.Add(senseList);
        Controls.Add(senseHeader);

        this.ResumeLayout(false);

        // Load reads smProductGroups, so both collections must exist before the form is shown.
        this.smProductGroups = new ItemCollection();
        this.smSelectedProducts = new List<ImportedItem>();
    }

    #endregion

    #region Public Methods

    [ParameterValidation]
    public IList<ImportedItem> GetSelectedItems()
    {
        return this.smSelectedProducts;
    }

    #endregion

    #region Elements

    // Elements
    private IContainer components;
    private MainMenu mainMenu1;
    private MenuItem menuItemOk;
    private MenuItem menuItemCancel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        this.mainMenu1 = new MainMenu();
        this.menuItemOk = new MenuItem();
        this.menuItemCancel = new MenuItem();

        this.SuspendLayout();

        // Menu Items
        this.mainMenu1.MenuItems.Add(this.menuItemOk);
        this.mainMenu1.MenuItems.Add(this.menuItemCancel);
        this.menuItemOk.Text = "OK";
        this.menuItemOk.Click += menuItemOk_Click;
        this.menuItemCancel.Text = "Cancel";
        this.menuItemCancel.Click += menuItemCancel_Click;

        // Form
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        AutoScroll = true;
        ClientSize = new Size(240, 268);
        Menu = this.mainMenu1;
        Name = "SelectProductsForm";
        Text = "Select Products";
        this.Closed += ItemPickerForm_Closed;
        this.Load += ItemPickerForm_Load;
        this.Closing += ItemPickerForm_Closing;
        this.ResumeLayout(false);
    }

    SensePanelMoreItem Create(ShoppingItem item)
    {
        var panel = new SensePanelMoreItem(Guid.NewGuid().ToString());
        panel.PrimaryText = item.GetName();
        panel.Tag = item;
        panel.ButtonAnimation = true;
        panel.ProcessEntireButton = true;
        return panel;
    }

    SensePanelCheckboxItem Create(ImportedItem item)
    {
        var panel = new SensePanelCheckboxItem(Guid.NewGuid().ToString());
        panel.PrimaryText = item.GetName();
        // Status comes from the current selection so a reopened group shows earlier picks, and it
        // is set before the handler is attached below.
        panel.Status = this.smSelectedProducts.Contains(item) ? ItemStatus.On : ItemStatus.Off;
        panel.Tag = item;
        panel.ButtonAnimation = true;
        panel.ProcessEntireButton = true;
        panel.OnStatusChanged += Item_OnStatusChanged;
        return panel;
    }

    [UIProcess]
    void Item_OnStatusChanged(object sender, ItemStatus status)
    {
        SensePanelCheckboxItem panel = (SensePanelCheckboxItem)sender;
        ImportedItem product = (ImportedItem)panel.Tag;
        // Only On and Off change the selection; List.Remove drops just the first matching entry.
        switch (status)
        {
            case ItemStatus.On:
                this.smSelectedProducts.Add(product);
                break;
            case ItemStatus.Off:
                this.smSelectedProducts.Remove(product);
                break;
        }
    }

    [UIProcess]
    void ItemPickerForm_Load(object sender, EventArgs e)
    {
        this.senseList.BeginUpdate();
        // Adds one expandable panel per group in collection order, batched between BeginUpdate and
        // EndUpdate.
        for (int i = 0; i < this.smProductGroups.Count; i++)
        {
            SensePanelMoreItem panel = Create(this.smProductGroups.GetItem(i));
            this.senseList.AddItem(panel);
        }
        this.senseList.EndUpdate();
    }

    [UIProcess]
    void ItemPickerForm_Closing(object sender, CancelEventArgs e)
    {
        // Empties the list while the form is closing; the control itself is disposed later, in
        // Closed.
        this.senseList.Clear();
    }

    [UIProcess]
    void ItemPickerForm_Closed(object sender, EventArgs e)
    {
        this.senseList.Dispose();
    }

    [UIProcess]
    void senseList_OnBeforeShowItemChildren(SenseListControl.ISenseListItem item, ref bool childrenCreated)
    {
        SensePanelMoreItem panel = (SensePanelMoreItem)item;
        ValidatedItemList items = ((ShoppingItem)panel.Tag).GetItems();
        // Children are ordered by name, e.g. "Milk", "Bread" becomes "Bread", "Milk".
        ImportedItem[] products = (from p in items orderby p.GetName() select p).ToArray();
        // Because Children is emptied first, the reuse branch below sees Count 0, and each product
        // goes through Create.
        panel.Children.Clear();
        for (int i = 0; i < products.Length; i++)
        {
            SensePanelCheckboxItem child;
            if (i < panel.Children.Count)
            {
                child = (SensePanelCheckboxItem)panel.Children[i];
                child.PrimaryText = products[i].GetName();
                child.Tag = products[i];
            }
            else
            {
                child = Create(products[i]);
                panel.Children.Add(child);
            }
            // Re-syncs the check mark with smSelectedProducts for every child, new or reused.
            child.Status = this.smSelectedProducts.Contains(products[i]) ? ItemStatus.On : ItemStatus.Off;
        }
    }

    [UIProcess]
    void senseList_OnShowItemChildren(SenseListControl.ISenseListItem item)
    {
        this.senseHeader.Text = "Products";
    }

    [UIProcess]
    void senseList_OnHideItemChildren(SenseListControl.ISenseListItem item)
    {
        this.senseHeader.Text = "Brands";
    }

    [UIProcess]
    void menuItemOk_Click(object sender, EventArgs e)
    {
        // The header text doubles as level state: with a group open, OK returns to the groups
        // instead of closing, and any other text throws.
        switch (this.senseHeader.Text)
        {
            case "Brands":
                this.DialogResult = DialogResult.OK;
                break;
            case "Products":
                this.senseList.ShowParent();
                break;
            default: 
                throw new InvalidProgramException();
        }
    }

    void menuItemCancel_Click(object sender, EventArgs e)
    {
        // Closes without clearing the selection, so GetSelectedItems still returns whatever was
        // checked.
        this.DialogResult = DialogResult.Cancel;
    }

    #endregion
}
