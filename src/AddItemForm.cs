/*
 * Shows a dialog for renaming one ShoppingItem. The constructor builds the header, label, text box
 * and two buttons in code, then keeps the item. On Load, the text box is filled with the item's
 * current name. Pressing Enter or the finish button calls Finish, which writes the trimmed name
 * into the item and returns OK. Cancel returns without touching the item, so the caller checks
 * DialogResult to learn whether the name changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using StedySoft.SenseSDK;

using Mobile.ShoppingList.Aspects.UI;

/// <summary>
/// 编辑需要购买的商品
/// </summary>
public sealed partial class AddItemForm : MainForm3
{
    /// <summary>
    /// Finish writes the new name into this object with SetName, so the caller's own instance is
    /// changed in place.
    /// </summary>
    ShoppingItem editedItem;
    private SenseHeaderControl senseHeader;
    private SenseLabelControl lblItemName;
    private SenseTextboxControl txtItemName;
    private SenseButtonControl btnFinish;
    private SenseButtonControl btnCancel;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:AddItemForm"/> class.
    /// </summary>
    /// <param name="item">The item.</param>
    public AddItemForm([NotNull]ShoppingItem item)
    {
        InitializeComponent();

        // Layout is suspended while the five controls are created and added, and resumed without
        // forcing a layout pass at the end.
        this.SuspendLayout();
        senseHeader = new SenseHeaderControl();
        lblItemName = new SenseLabelControl();
        txtItemName = new SenseTextboxControl();
        btnFinish = new SenseButtonControl();
        btnCancel = new SenseButtonControl();

        senseHeader.Dock = DockStyle.Top;
        senseHeader.Name = StringDecryptor.DecodeString(-538656989);
        senseHeader.Text = StringDecryptor.DecodeString(-538658901);

        lblItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        lblItemName.Location = new Point(8, 32);
        lblItemName.Name = StringDecryptor.DecodeString(-538658921);
        lblItemName.Size = new Size(200, 16);
        lblItemName.Text = StringDecryptor.DecodeString(-538658941);

        txtItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtItemName.Location = new Point(8, 56);
        txtItemName.MaxLength = 40;
        txtItemName.Name = StringDecryptor.DecodeString(-538658831);
        txtItemName.Size = new Size(224, 32);
        txtItemName.KeyPress += new KeyPressEventHandler(txtItemName_KeyPress);

        btnFinish.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        // Finish spans x 96 to 160 and Cancel spans 168 to 232, leaving an 8-pixel gap between
        // them and 8 pixels before the 240-wide client edge.
        btnFinish.Location = new Point(96, 88);
        btnFinish.Name = StringDecryptor.DecodeString(-538660801);
        btnFinish.Size = new Size(64, 32);
        btnFinish.Text = StringDecryptor.DecodeString(-538660816);
        btnFinish.Click += new EventHandler(menuItem_Finish_Click);

        btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnCancel.Location = new Point(168, 88);
        btnCancel.Name = StringDecryptor.DecodeString(-538660827);
        btnCancel.Size = new Size(64, 32);
        btnCancel.Text = StringDecryptor.DecodeString(-538660437);
        btnCancel.Click += new EventHandler(menuItem_Cancel_Click);

        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Controls.Add(senseHeader);
        this.Controls.Add(lblItemName);
        this.Controls.Add(txtItemName);
        this.Controls.Add(btnFinish);
        this.Controls.Add(btnCancel);
        this.ResumeLayout(false);

        SIP.Enable(txtItemName.Handle);
        // Assigned before Load or either button can run, since both read it.
        editedItem = item;
    }

    private void Finish()
    {
        // 去掉数据的首位空格
        string itemName = txtItemName.Text.Trim();
        // Whitespace-only input trims to empty, so "  " leaves the dialog open, sets no
        // DialogResult and leaves the item unchanged.
        if (string.IsNullOrEmpty(itemName)) // 为空则直接返回
            return;

        // 保存数据
        editedItem.SetName(itemName);
        // On a modal form, setting DialogResult closes it and makes ShowDialog return OK.
        this.DialogResult = DialogResult.OK; // 返回OK
    }

    [UIProcess]
    private void AddItemForm_Load(object sender, EventArgs e)
    {
        // 将原商品名称显示在文本框中
        txtItemName.Text = editedItem.GetName();
    }

    [UIProcess]
    private void txtItemName_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Enter arrives as a carriage return, and e.Handled is left unset.
        if (e.KeyChar == '\r') // 回车
        {
            Finish(); // 结束编辑
        }
    }

    [UIProcess]
    private void menuItem_Finish_Click(object sender, EventArgs e)
    {
        Finish(); // 结束编辑
    }

    [UIProcess]
    private void menuItem_Cancel_Click(object sender, EventArgs e)
    {
        // Closes the dialog without calling SetName, so the item keeps its old name.
        this.DialogResult = DialogResult.Cancel; // 返回Cancel
    }
}
