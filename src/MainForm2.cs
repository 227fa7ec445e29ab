using System;
using System.Windows.Forms;
using StedySoft.SenseSDK;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using Mobile.ShoppingList.Aspects.UI;

public sealed class MainForm2 : MainForm3
{
    #region Данные
    private const uint GN_CONTEXTMENU = 1000;

    private ItemList items;
    private SenseHeaderControl header;
    private SenseListControl shopsList;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.ContextMenu contextMenu1;
    private System.Windows.Forms.MenuItem contextMenuItemEdit;
    private System.Windows.Forms.MenuItem contextMenuItemRemove;
    private System.Windows.Forms.MenuItem menuItemClose;
    private System.Windows.Forms.MenuItem menuItemAdd;
    #endregion

    #region Конструктор
    public MainForm2() : base()
    {
        this.InitializeComponent();
        // Layout is suspended while the touch-list controls are built, and resumed after both are
        // added.
        this.SuspendLayout();

        this.header = new SenseHeaderControl();
        this.shopsList = new SenseListControl();

        // 
        // header 
        // 
        this.header.Dock = System.Windows.Forms.DockStyle.Top;
        this.header.Name = "header";
        this.header.Text = "Список покупок";

        // 
        // shopsList 
        // 
        this.shopsList.Dock = DockStyle.Fill;
        this.shopsList.Name = "shopsList";
        // These values tune the kinetic scrolling: drag threshold, animation step delay, fling
        // velocity and bounce at the ends.
        this.shopsList.MinimumMovement = 15;
        this.shopsList.ThreadSleep = 100;
        this.shopsList.Velocity = 0.9f;
        this.shopsList.Springback = 0.35f;
        this.shopsList.MouseDown += new MouseEventHandler(this.shopsList_MouseDown);

        // 
        // MainForm2 
        // 
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        // The list is added before the header, so the header docks to the top first and the list
        // fills the space that remains.
        this.Controls.Add(this.shopsList);
        this.Controls.Add(this.header);

        this.ResumeLayout(false);

        // Создадим список товаров
        this.items = new ItemList();
    }
    private SensePanelItem CreateItem(ValidatedItem shop)
    {
        // A new Guid gives each row a unique name, even when two items have the same text.
        SensePanelItem item = new SensePanelItem(Guid.NewGuid().ToString());
        item.PrimaryText = shop.GetName();
        item.Tag = shop;
        item.ButtonAnimation = true;

        return item;
    }
    #endregion

    #region Обработчики событий
    /// <summary>
    /// Handle Form loaded event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void MainForm_Loaded(object sender, EventArgs e)
    {
        // Заполним список товаров
        shopsList.BeginUpdate();

        // Rows are created in the item list's stored order inside a single update batch.
        for (int i = 0; i < this.items.Count; i++)
        {
            SenseListControl.ISenseListItem item = CreateItem(this.items[i]);
            this.shopsList.AddItem(item);
        }

        this.shopsList.EndUpdate();
    }
    /// <summary>
    /// Handle Form close event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The rows are cleared while the form is closing, and the list itself is disposed only
        // after the form has closed.
        this.shopsList.Clear();
    }
    /// <summary>
    /// Handle Form closed event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void MainForm_Closed(object sender, System.EventArgs e)
    {
        this.shopsList.Dispose();
    }
    /// <summary>
    /// Handle the controls MouseDown event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    private void shopsList_MouseDown(object sender, MouseEventArgs e)
    {
        Point point = new Point(e.X, e.Y);

        // Only the rows on screen can be under the finger, so the scan starts at the first visible
        // row and stops at the first row below the list's visible area.
        for (int i = shopsList.TopIndex; i < shopsList.Count; i++)
        {
            SensePanelItem item = (SensePanelItem)this.shopsList[i];
            if (!shopsList.ClientRectangle.IntersectsWith(item.ClientRectangle))
                break;

            if (item.ClientRectangle.Contains(point))
            {
                // The gesture query gets the list's handle and the touch point. Size must be set
                // from the struct's own marshalled size before the call.
                NativeLayout gestureInfo = new NativeLayout();
                gestureInfo.Size = (uint)Marshal.SizeOf(gestureInfo);
                gestureInfo.Handle = shopsList.Handle;
                gestureInfo.X = point.X;
                gestureInfo.Y = point.Y;
                gestureInfo.Flags = GestureFlags.ReturnCommand;

                // A result of GN_CONTEXTMENU means the touch became a tap-and-hold rather than a
                // tap or drag, so only then is the menu shown.
                if (ShellNativeMethods.SHRecognizeGesture(gestureInfo) == GN_CONTEXTMENU)
                {
                    contextMenu1.Show(shopsList, point);
                    // The menu takes the release of the press, so the row gets its mouse-up here.
                    // Without it, the row's button animation would be left in the pressed state.
                    item.OnMouseUp(point.X, point.Y);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Handle Add menu item click event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void menuItemAdd_Click(object sender, EventArgs e)
    {
        // Покажем окно добавления продукта
        ValidatedItem shop = new ValidatedItem();
        AddItemForm2 form = new AddItemForm2(shop);
        try
        {
            form.Owner = this;
            // On Cancel the method returns before the item is stored or shown, and the finally
            // block still disposes the dialog.
            if (form.ShowDialog() == DialogResult.Cancel)
                return;
        }
        finally
        {
            form.Dispose();
        }

        // Добавим в список
        this.items.Add(shop);

        // Покажем в списке
        SensePanelItem item = CreateItem(shop);
        shopsList.BeginUpdate();
        shopsList.AddItem(item);
        shopsList.EndUpdate();

        // Отсортируем
        this.SortItems();
    }
    /// <summary>
    /// Handle Edit context menu item click event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void contextMenuItemEdit_Click(object sender, EventArgs e)
    {
        // Отобразим форму редактирования
        SensePanelItem selectedItem = (SensePanelItem)this.shopsList.FocusedItem;
        ValidatedItem shop = (ValidatedItem)selectedItem.Tag;
        AddItemForm2 form = new AddItemForm2(shop);
        try
        {
            form.Owner = this;
            if (form.ShowDialog() == DialogResult.Cancel)
                return;
        }
        finally
        {
            form.Dispose();
        }

        // Сохраним изменения
        this.items.UpdateItem(shop);

        // Отобразим в списке
        selectedItem.PrimaryText = shop.GetName();

        // Отсортируем
        this.SortItems();
    }
    /// <summary>
    /// Handle Remove context menu item click event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void contextMenuItemRemove_Click(object sender, EventArgs e)
    {
        SensePanelItem selectedItem = (SensePanelItem)this.shopsList.FocusedItem;
        ValidatedItem shop = (ValidatedItem)selectedItem.Tag;
        // The item is removed from both the data list and the screen list. Removing an item keeps
        // the rest in order, so no re-sort is needed.
        this.items.Remove(shop);

        this.shopsList.BeginUpdate();
        this.shopsList.RemoveItem(selectedItem);
        this.shopsList.EndUpdate();
    }
    /// <summary>
    /// Handle Close menu item click event
    /// <param name="sender" />the object that is sending the event
    /// <param name="e" />event handler information
    /// </summary>
    [UIProcess]
    private void menuItemClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    #endregion

    #region Вспомогательные методы
    private void SortItems()
    {
        // The rows are not moved. Each row is rewritten in place with the item that belongs at its
        // position after sorting by text, so the list and its rows end up in the same order. This
        // relies on the list having at least as many rows as there are items.
        ValidatedItem[] items = this.items.OrderBy(ShopName).ToArray();

        for (int i = 0; i < items.Length; i++)
        {
            SensePanelItem item = (SensePanelItem)this.shopsList[i];

            ValidatedItem shop = (ValidatedItem)item.Tag;
            // Only rows whose item changed position are rewritten, so a row that is already in
            // place keeps its text and tag.
            if (!shop.Equals(items[i]))
            {
                item.PrimaryText = items[i].GetName();
                item.Tag = items[i];
            }
        }
    }

    private static string ShopName(ValidatedItem shop)
    {
        return shop.GetName();
    }
    #endregion

    #region Код дизайнера
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.contextMenu1 = new System.Windows.Forms.ContextMenu();
        this.contextMenuItemEdit = new System.Windows.Forms.MenuItem();
        this.contextMenuItemRemove = new System.Windows.Forms.MenuItem();
        this.menuItemClose = new System.Windows.Forms.MenuItem();
        this.menuItemAdd = new System.Windows.Forms.MenuItem();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItemClose);
        this.mainMenu1.MenuItems.Add(this.menuItemAdd);
        // 
        // contextMenu1
        // 
        this.contextMenu1.MenuItems.Add(this.contextMenuItemEdit);
        this.contextMenu1.MenuItems.Add(this.contextMenuItemRemove);
        // 
        // contextMenuItemEdit
        // 
        this.contextMenuItemEdit.Text = StringDecryptor.DecodeString(-538657209);
        this.contextMenuItemEdit.Click += new System.EventHandler(this.contextMenuItemEdit_Click);
        // 
        // contextMenuItemRemove
        // 
        this.contextMenuItemRemove.Text = StringDecryptor.DecodeString(-538657092);
        this.contextMenuItemRemove.Click += new System.EventHandler(this.contextMenuItemRemove_Click);
        // 
        // menuItemClose
        // 
        this.menuItemClose.Text = StringDecryptor.DecodeString(-538660426);
        this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
        // 
        // menuItemAdd
        // 
        this.menuItemAdd.Text = StringDecryptor.DecodeString(-538660070);
        this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Menu = this.mainMenu1;
        this.Name = StringDecryptor.DecodeString(-538660006);
        this.Text = StringDecryptor.DecodeString(-538657003);
        this.Closed += new System.EventHandler(this.MainForm_Closed);
        this.Load += new System.EventHandler(this.MainForm_Loaded);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
        this.ResumeLayout(false);
    }
    #endregion
}
