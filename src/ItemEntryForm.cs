using System;
using System.Drawing;
using System.Windows.Forms;

using StedySoft.SenseSDK;

using Mobile.ShoppingList.Aspects.UI;

/// <summary>
/// Renames an entry of the shopping list; laid out like <see cref="AddItemForm"/>.
/// </summary>
public class ItemEntryForm : MainForm3
{
    private readonly ShoppingItem2 editedItem;
    private readonly SenseTextboxControl txtItemName;

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemEntryForm"/> class.
    /// </summary>
    /// <param name="item">The entry to rename.</param>
    public ItemEntryForm([NotNull] ShoppingItem2 item) : this("Eintrag bearbeiten", item.GetName())
    {
        editedItem = item;
    }

    /// <summary>
    /// Builds the header, the name box and the buttons, which <paramref name="buttonTop"/> places.
    /// </summary>
    protected ItemEntryForm(string title, string name, int buttonTop = 88)
    {
        this.SuspendLayout();
        var senseHeader = new SenseHeaderControl();
        var lblItemName = new SenseLabelControl();
        txtItemName = new SenseTextboxControl();
        var btnFinish = new SenseButtonControl();
        var btnCancel = new SenseButtonControl();

        senseHeader.Dock = DockStyle.Top;
        senseHeader.Text = title;

        lblItemName.Location = new Point(8, 32);
        lblItemName.Size = new Size(200, 16);
        lblItemName.Text = "Name:";

        txtItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtItemName.Location = new Point(8, 56);
        txtItemName.MaxLength = 40;
        txtItemName.Size = new Size(224, 32);
        txtItemName.Text = name;
        txtItemName.KeyPress += new KeyPressEventHandler(txtItemName_KeyPress);

        btnFinish.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnFinish.Location = new Point(88, buttonTop);
        btnFinish.Size = new Size(64, 32);
        btnFinish.Text = "OK";
        btnFinish.Click += new EventHandler(btnFinish_Click);

        btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnCancel.Location = new Point(160, buttonTop);
        btnCancel.Size = new Size(72, 32);
        btnCancel.Text = "Abbrechen";
        btnCancel.Click += new EventHandler(btnCancel_Click);

        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(240, 268);
        this.Text = title;
        this.Controls.Add(senseHeader);
        this.Controls.Add(lblItemName);
        this.Controls.Add(txtItemName);
        this.Controls.Add(btnFinish);
        this.Controls.Add(btnCancel);
        this.ResumeLayout(false);

        SIP.Enable(txtItemName.Handle);
    }

    /// <summary>
    /// Stores the accepted name in the edited item.
    /// </summary>
    protected virtual void Accept(string name)
    {
        editedItem.SetName(name);
    }

    private void Finish()
    {
        // A blank name leaves the dialog open and the item unchanged.
        string itemName = txtItemName.Text.Trim();
        if (string.IsNullOrEmpty(itemName))
            return;

        Accept(itemName);
        this.DialogResult = DialogResult.OK;
    }

    [UIProcess]
    private void txtItemName_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            Finish();
        }
    }

    [UIProcess]
    private void btnFinish_Click(object sender, EventArgs e)
    {
        Finish();
    }

    [UIProcess]
    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
}
