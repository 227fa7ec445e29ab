using System.Drawing;
using System.Windows.Forms;

using StedySoft.SenseSDK;

/// <summary>
/// Edits a product: its name and the product group it belongs to.
/// </summary>
public sealed class ItemEntryForm2 : ItemEntryForm
{
    private readonly ItemCollection groups;
    private readonly ImportedItem editedItem;
    private readonly ComboBox cmbGroup;

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemEntryForm2"/> class.
    /// </summary>
    /// <param name="groups">The product groups to choose from.</param>
    /// <param name="item">The product to edit.</param>
    public ItemEntryForm2([NotNull] ItemCollection groups, [NotNull] ImportedItem item) : base("Produkt", item.GetName(), 144)
    {
        this.groups = groups;
        editedItem = item;

        this.SuspendLayout();
        var lblGroup = new SenseLabelControl();
        lblGroup.Location = new Point(8, 88);
        lblGroup.Size = new Size(200, 16);
        lblGroup.Text = "Produktgruppe:";

        cmbGroup = new ComboBox();
        cmbGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbGroup.Location = new Point(8, 108);
        cmbGroup.Size = new Size(224, 24);
        for (int i = 0; i < groups.Count; i++)
        {
            cmbGroup.Items.Add(groups.GetItem(i).GetName());
            if (groups.GetItem(i) == item.GetShoppingItem())
            {
                cmbGroup.SelectedIndex = i;
            }
        }

        this.Controls.Add(lblGroup);
        this.Controls.Add(cmbGroup);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Stores the name and the chosen group in the product.
    /// </summary>
    protected override void Accept(string name)
    {
        editedItem.SetName(name);
        if (cmbGroup.SelectedIndex >= 0)
        {
            editedItem.SetShoppingItem(groups.GetItem(cmbGroup.SelectedIndex));
        }
    }
}
