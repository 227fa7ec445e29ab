using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Mobile.ShoppingList.Aspects.UI;

using StedySoft.SenseSDK;

/// <summary>
/// Form to rename a shopping list and to edit the items that compose it.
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
    /// Private field to hold the shopping list instance.
    /// </summary>
    private ValidatedItem shoppingList;

    /// <summary>
    /// Private field to hold the items that compose this shopping list.
    /// </summary>
    private System.Collections.Generic.IList<ItemPair> brands;

    /// <summary>
    /// Private field to hold the form header.
    /// </summary>
    private SenseHeaderControl headerTop;

    /// <summary>
    /// Private field to hold the name label.
    /// </summary>
    private SenseLabelControl lblName;

    /// <summary>
    /// Private field to hold the name of the shopping list.
    /// </summary>
    private SenseTextboxControl txtName;

    /// <summary>
    /// Private field to hold the item counter.
    /// </summary>
    private SenseLabelControl lblItemCounter;

    /// <summary>
    /// Private field to hold the button that shows the item count and opens the item editor.
    /// </summary>
    private SenseButtonControl btnActionName;

    /// <summary>
    /// Private field to hold the go back button.
    /// </summary>
    private SenseButtonControl btnActionItem;

    /// <summary>
    /// Private field to hold the button that accepts the changes.
    /// </summary>
    private SenseButtonControl btnCancel;

    /// <summary>
    /// Initializes a new instance of the AddItemForm2 class.
    /// </summary>
    /// <param name="shopping">The shopping list to edit.</param>
    public AddItemForm2([NotNull] ValidatedItem shopping)
    {
        // Must run first so the menu, size and Load handler exist before the controls below are
        // added.
        this.InitializeComponent();

        this.headerTop = new SenseHeaderControl();
        this.lblName = new SenseLabelControl();
        this.txtName = new SenseTextboxControl();
        this.lblItemCounter = new SenseLabelControl();
        this.btnActionName = new SenseButtonControl();
        this.btnActionItem = new SenseButtonControl();
        this.btnCancel = new SenseButtonControl();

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
        this.txtName.KeyPress += this.FormNameOnKeyPress;

        this.lblItemCounter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.lblItemCounter.Location = new Point(8, 88);
        this.lblItemCounter.Name = "lblItemCounter";
        this.lblItemCounter.Size = new Size(200, 16);
        this.lblItemCounter.Text = "...";

        this.btnActionName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.btnActionName.Location = new Point(8, 112);
        this.btnActionName.Name = "btnActionName";
        this.btnActionName.Size = new Size(224, 32);
        this.btnActionName.Click += this.FormNameOnView;

        this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnCancel.Location = new Point(96, 144);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(64, 32);
        this.btnCancel.Text = "...";
        this.btnCancel.Click += this.FormNameOnClick;

        this.btnActionItem.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnActionItem.Location = new Point(168, 144);
        this.btnActionItem.Name = "btnActionItem";
        this.btnActionItem.Size = new Size(64, 32);
        this.btnActionItem.Text = "...";
        this.btnActionItem.Click += this.FormNameOnCancel;

        // Coordinates above are given at 96 DPI and scaled to the device's real DPI.
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Controls.Add(this.headerTop);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.txtName);
        this.Controls.Add(this.lblItemCounter);
        this.Controls.Add(this.btnActionName);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnActionItem);

        this.ResumeLayout(false);

        // Ties the soft input panel to the name box so it appears when the box is focused.
        SIP.Enable(this.txtName.Handle);

        this.shoppingList = shopping;
        // Works on a copy of the items, so edits in the item dialog leave the list untouched until
        // the user confirms.
        this.brands = new System.Collections.Generic.List<ItemPair>(this.shoppingList.GetProducts());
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
        this.Text = ResourceStrings2.GetResourceString13();
        this.Load += this.FormNameOnLoad;
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Updates the item counter button with the number of items.
    /// </summary>
    /// <param name="count">The number of items in the list.</param>
    private void FormNameChanged_Action(int count)
    {
        // The resource format must take the count as argument {0}.
        this.btnActionName.Text = string.Format(
            CultureInfo.InvariantCulture,
            ResourceStrings2.GetResourceString12(),
            count);
    }

    /// <summary>
    /// Called after the form is fully loaded and initialized.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void FormNameOnLoad(object sender, EventArgs e)
    {
        // Filled on Load rather than in the constructor so the name appears when the form is
        // shown.
        this.txtName.Text = this.shoppingList.GetName();
        this.FormNameChanged_Action(this.brands.Count);
    }

    /// <summary>
    /// Stores the name and the items in the shopping list and closes the form.
    /// </summary>
    private void FormNameOnClick()
    {
        // Leading and trailing spaces are dropped; a name made only of spaces is treated as empty.
        var shoppingListName = this.txtName.Text.Trim();

        // An empty name keeps the form open with nothing saved and no message shown.
        if (string.IsNullOrEmpty(shoppingListName))
        {
            return;
        }

        this.shoppingList.SetName(shoppingListName);

        // First adds items present in the working copy but not yet in the list; items already
        // present are not added twice.
        for (var i = 0; i < this.brands.Count; i++)
        {
            if (!this.shoppingList.GetProducts().Contains(this.brands[i]))
            {
                this.shoppingList.GetProducts().Add(this.brands[i]);
            }
        }

        // Then removes list items no longer in the working copy; walking backwards keeps the
        // remaining indexes valid during removal.
        for (var i = this.shoppingList.GetProducts().Count - 1; i >= 0; i--)
        {
            if (!this.brands.Contains(this.shoppingList.GetProducts().Items(i)))
            {
                this.shoppingList.GetProducts().Remove(this.shoppingList.GetProducts().Items(i));                    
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
    private void FormNameOnKeyPress(object sender, KeyPressEventArgs e)
    {
        // Enter in the name box confirms like the accept button does.
        if (e.KeyChar == Convert.ToChar(Keys.Enter))
        {

            this.FormNameOnClick();
        }
    }

    /// <summary>
    /// Called when the accept button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void FormNameOnClick(object sender, EventArgs e)
    {
        this.FormNameOnClick();
    }

    /// <summary>
    /// Called when the item counter button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void FormNameOnView(object sender, EventArgs e)
    {
        // The dialog edits this.brands directly; the count is only refreshed when it ends without
        // Cancel.
        using (var dialog = new ShoppingListForm(this.shoppingList, this.brands))
        {
            dialog.Owner = this;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
        }

        this.FormNameChanged_Action(this.brands.Count);
    }

    /// <summary>
    /// Called when the go back button is clicked.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">Event information.</param>
    [UIProcess]
    private void FormNameOnCancel(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
}
