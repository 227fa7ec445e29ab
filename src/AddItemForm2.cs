using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Mobile.ShoppingList.Aspects.UI;

using StedySoft.SenseSDK;

/// <summary>
/// Form to rename a shop and to edit the products it sells.
/// </summary>
public sealed class AddItemForm2 : MainForm3
{
    /// <summary>
    /// Private field to hold the container of design-time supplied components.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Private field to hold the main menu for this form.
    /// </summary>
    private MainMenu menuMain;

    /// <summary>
    /// Private field to hold the shop instance.
    /// </summary>
    private ValidatedItem shop;

    /// <summary>
    /// Private field to hold the products this shop sells.
    /// </summary>
    private System.Collections.Generic.IList<ItemPair> products;

    /// <summary>
    /// Private field to hold the form header.
    /// </summary>
    private SenseHeaderControl headerTop;

    /// <summary>
    /// Private field to hold the name label.
    /// </summary>
    private SenseLabelControl lblName;

    /// <summary>
    /// Private field to hold the name of the shop.
    /// </summary>
    private SenseTextboxControl txtName;

    /// <summary>
    /// Private field to hold the item counter.
    /// </summary>
    private SenseLabelControl lblItemCounter;

    /// <summary>
    /// Private field to hold the button that shows the item count and opens the item editor.
    /// </summary>
    private SenseButtonControl btnProducts;

    /// <summary>
    /// Private field to hold the go back button.
    /// </summary>
    private SenseButtonControl btnCancel;

    /// <summary>
    /// Private field to hold the button that accepts the changes.
    /// </summary>
    private SenseButtonControl btnAccept;

    /// <summary>
    /// Initializes a new instance of the AddItemForm2 class.
    /// </summary>
    /// <param name="shop">The shop to edit.</param>
    public AddItemForm2([NotNull] ValidatedItem shop)
    {
        // Must run first so the menu, size and Load handler exist before the controls below are
        // added.
        this.InitializeComponent();

        this.headerTop = new SenseHeaderControl();
        this.lblName = new SenseLabelControl();
        this.txtName = new SenseTextboxControl();
        this.lblItemCounter = new SenseLabelControl();
        this.btnProducts = new SenseButtonControl();
        this.btnCancel = new SenseButtonControl();
        this.btnAccept = new SenseButtonControl();

        // Layout is suspended while the controls are positioned to avoid repeated layout passes.
        this.SuspendLayout();

        this.headerTop.Dock = DockStyle.Top;
        this.headerTop.Name = "headerTop";
        this.headerTop.Text = "...";

        this.lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.lblName.Location = new Point(8, 32);
        this.lblName.Name = "lblName";
        this.lblName.Size = new Size(200, 16);
        this.lblName.Text = "...";

        this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtName.Location = new Point(8, 56);
        // Names longer than 40 characters cannot be typed.
        this.txtName.MaxLength = 40;
        this.txtName.Name = "txtName";
        this.txtName.Size = new Size(224, 32);
        this.txtName.KeyPress += this.NameOnKeyPress;

        this.lblItemCounter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.lblItemCounter.Location = new Point(8, 88);
        this.lblItemCounter.Name = "lblItemCounter";
        this.lblItemCounter.Size = new Size(200, 16);
        this.lblItemCounter.Text = "...";

        this.btnProducts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.btnProducts.Location = new Point(8, 112);
        this.btnProducts.Name = "btnProducts";
        this.btnProducts.Size = new Size(224, 32);
        this.btnProducts.Click += this.ProductsOnClick;

        this.btnAccept.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnAccept.Location = new Point(96, 144);
        this.btnAccept.Name = "btnAccept";
        this.btnAccept.Size = new Size(64, 32);
        this.btnAccept.Text = "...";
        this.btnAccept.Click += this.AcceptOnClick;

        this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnCancel.Location = new Point(168, 144);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(64, 32);
        this.btnCancel.Text = "...";
        this.btnCancel.Click += this.CancelOnClick;

        // Coordinates above are given at 96 DPI and scaled to the device's real DPI.
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Controls.Add(this.headerTop);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.txtName);
        this.Controls.Add(this.lblItemCounter);
        this.Controls.Add(this.btnProducts);
        this.Controls.Add(this.btnAccept);
        this.Controls.Add(this.btnCancel);

        this.ResumeLayout(false);

        // Ties the soft input panel to the name box so it appears when the box is focused.
        SIP.Enable(this.txtName.Handle);

        this.shop = shop;
        // Works on a copy of the items, so edits in the item dialog leave the list untouched until
        // the user confirms.
        this.products = new System.Collections.Generic.List<ItemPair>(this.shop.GetProducts());
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the form's own properties and menu.
    /// </summary>
    private void InitializeComponent()
    {
        this.menuMain = new MainMenu();
        this.SuspendLayout();

        // 
        // AddItemForm2
        // 
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new Size(240, 268);
        this.Menu = this.menuMain;
        this.Name = "FormAdding";
        this.Text = ResourceStrings2.GetUIAddingTitle();
        this.Load += this.FormOnLoad;
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Updates the item counter button with the number of items.
    /// </summary>
    /// <param name="count">The number of items in the list.</param>
    private void ShowProductCount(int count)
    {
        // The resource format must take the count as argument {0}.
        this.btnProducts.Text = string.Format(
            CultureInfo.InvariantCulture,
            ResourceStrings2.GetUIAddingShoppingListName(),
            count);
    }

    /// <summary>
    /// Called after the form is fully loaded and initialized.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void FormOnLoad(object sender, EventArgs e)
    {
        // Filled on Load rather than in the constructor so the name appears when the form is
        // shown.
        this.txtName.Text = this.shop.GetName();
        this.ShowProductCount(this.products.Count);
    }

    /// <summary>
    /// Stores the name and the products in the shop and closes the form.
    /// </summary>
    private void Accept()
    {
        // Leading and trailing spaces are dropped; a name made only of spaces is treated as empty.
        var shopName = this.txtName.Text.Trim();

        // An empty name keeps the form open with nothing saved and no message shown.
        if (string.IsNullOrEmpty(shopName))
        {
            return;
        }

        this.shop.SetName(shopName);

        // First adds items present in the working copy but not yet in the list; items already
        // present are not added twice.
        for (var i = 0; i < this.products.Count; i++)
        {
            if (!this.shop.GetProducts().Contains(this.products[i]))
            {
                this.shop.GetProducts().Add(this.products[i]);
            }
        }

        // Then removes list items no longer in the working copy; walking backwards keeps the
        // remaining indexes valid during removal.
        for (var i = this.shop.GetProducts().Count - 1; i >= 0; i--)
        {
            if (!this.products.Contains(this.shop.GetProducts().Items(i)))
            {
                this.shop.GetProducts().Remove(this.shop.GetProducts().Items(i));                    
            }
        }

        // Setting DialogResult closes a modal form and reports OK to the caller.
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Called when the enter key is pressed from the TextBox.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void NameOnKeyPress(object sender, KeyPressEventArgs e)
    {
        // Enter in the name box confirms like the accept button does.
        if (e.KeyChar == Convert.ToChar(Keys.Enter))
        {

            this.Accept();
        }
    }

    /// <summary>
    /// Called when the accept button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void AcceptOnClick(object sender, EventArgs e)
    {
        this.Accept();
    }

    /// <summary>
    /// Called when the item counter button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void ProductsOnClick(object sender, EventArgs e)
    {
        // The dialog edits this.products directly; the count is only refreshed when it ends without
        // Cancel.
        using (var dialog = new ShoppingListForm(this.shop, this.products))
        {
            dialog.Owner = this;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        this.ShowProductCount(this.products.Count);
    }

    /// <summary>
    /// Called when the go back button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void CancelOnClick(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
}
