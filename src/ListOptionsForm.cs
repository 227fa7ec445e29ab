/*
 * Shows three drop-down lists for the display options of the shopping list, each preselected from
 * the current value in the ListDisplayOptions passed in. AddChoice builds each caption and list at
 * a given height and hands the list back so the OK handler can read it. On OK, the selected
 * indexes are cast straight back to the option enums and written into that same object. Either
 * button sets DialogResult, which closes the form when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using StedySoft.SenseSDK;

using Mobile.ShoppingList.Aspects.UI;
using Mobile.ShoppingList.Windows.Forms;

/// <summary>
/// Edits the display options of the shopping list: ticked entries, sorting and grouping.
/// </summary>
public sealed class ListOptionsForm : MainForm3
{
    private readonly ListDisplayOptions options;
    private readonly ComboBox cmbCheckedItems;
    private readonly ComboBox cmbSorting;
    private readonly ComboBox cmbGrouping;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListOptionsForm"/> class.
    /// </summary>
    /// <param name="options">The options to edit.</param>
    public ListOptionsForm([NotNull] ListDisplayOptions options)
    {
        // The form edits this object in place, so the caller sees the new values through its own
        // reference once the dialog returns OK.
        this.options = options;

        this.SuspendLayout();
        var senseHeader = new SenseHeaderControl();
        senseHeader.Dock = DockStyle.Top;
        senseHeader.Text = "Optionen";
        this.Controls.Add(senseHeader);

        // The choices are listed in the order of the enums' values.
        cmbCheckedItems = AddChoice("Abgehakte Einträge:", 32, (int)options.CheckedItems, "anzeigen", "ausblenden");
        cmbSorting = AddChoice("Sortierung:", 80, (int)options.Sorting, "nach Name", "nicht abgehakte zuerst");
        cmbGrouping = AddChoice("Gruppierung:", 128, (int)options.Grouping, "keine", "nach Produktgruppe", "nach Einkaufsstätte");

        var btnFinish = new SenseButtonControl();
        btnFinish.Location = new Point(88, 184);
        btnFinish.Size = new Size(64, 32);
        btnFinish.Text = "OK";
        btnFinish.Click += new EventHandler(btnFinish_Click);

        var btnCancel = new SenseButtonControl();
        btnCancel.Location = new Point(160, 184);
        btnCancel.Size = new Size(72, 32);
        btnCancel.Text = "Abbrechen";
        btnCancel.Click += new EventHandler(btnCancel_Click);

        // Positions and sizes are given for 96 DPI and scaled to the screen's DPI.
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(240, 268);
        this.Text = "Optionen";
        this.Controls.Add(btnFinish);
        this.Controls.Add(btnCancel);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Puts the caption at top and the list 20 pixels below it: the calls at 32, 80 and 128 give
    /// lists at 52, 100 and 148, each 24 high, so the grouping list ends at 172, above the buttons
    /// at 184.
    /// </summary>
    private ComboBox AddChoice(string caption, int top, int selectedIndex, params string[] choices)
    {
        var label = new SenseLabelControl();
        label.Location = new Point(8, top);
        label.Size = new Size(224, 16);
        label.Text = caption;

        var choice = new ComboBox();
        choice.DropDownStyle = ComboBoxStyle.DropDownList;
        choice.Location = new Point(8, top + 20);
        choice.Size = new Size(224, 24);
        choice.Items.AddRange(choices);
        // A value outside the range of choices makes the ComboBox throw
        // ArgumentOutOfRangeException, so an option value with no matching string makes the
        // constructor fail.
        choice.SelectedIndex = selectedIndex;

        this.Controls.Add(label);
        this.Controls.Add(choice);
        return choice;
    }

    [UIProcess]
    private void btnFinish_Click(object sender, EventArgs e)
    {
        // Only the changed options are written back, so unchanged settings are not stored again.
        if (cmbCheckedItems.SelectedIndex != (int)options.CheckedItems)
            options.CheckedItems = (CheckedItemsOption)cmbCheckedItems.SelectedIndex;
        if (cmbSorting.SelectedIndex != (int)options.Sorting)
            options.Sorting = (SortingOption)cmbSorting.SelectedIndex;
        if (cmbGrouping.SelectedIndex != (int)options.Grouping)
            options.Grouping = (GroupingOption)cmbGrouping.SelectedIndex;
        // This is set only after all three options are written.
        this.DialogResult = DialogResult.OK;
    }

    [UIProcess]
    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Nothing is written back, so the options keep the values they had when the form opened.
        this.DialogResult = DialogResult.Cancel;
    }
}
