/*
 * Tests that drive the main window through its own handlers and check two things each time: the
 * rows on show and the entries stored in the database. Each test opens a window on a fresh
 * database. A dialog or message box is answered by registering `Ui.WhenShown` or `Ui.Answer`
 * before the handler that opens it. Those callbacks run on a timer inside the modal loop, which
 * blocks until the dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Mobile.ShoppingList.Windows.Forms;
using StedySoft.SenseSDK;
using Xunit;

/// <summary>
/// The tasks of the main window, run through its own handlers.
/// </summary>
public class MainWindowTests
{
    /// <summary>
    /// Fills the fresh database before the form exists, so the rows come from what the form reads
    /// at start. The test expects entries added through one `ValidatedList` to be read back by any
    /// new one.
    /// </summary>
    private static MainForm4 Open(params string[] entries)
    {
        Database.Fresh();
        var list = new ValidatedList(GroupingKind.NoGrouping);
        foreach (var entry in entries)
            list.Add(new ShoppingItem2(entry));
        var form = new MainForm4();
        form.Show();
        return form;
    }

    /// <summary>
    /// Reaches the form's private list control by reflection, as every test here does for its
    /// fields and handlers.
    /// </summary>
    private static SenseListControl List(MainForm4 form)
    {
        return Ui.Field<SenseListControl>(form, "senseListView");
    }

    /// <summary>
    /// Reads the entries back from the database, sorted by name, with a trailing "+" for a
    /// purchased one. For example, a ticked "Apfel" becomes "Apfel+", which sorts before "Brot".
    /// </summary>
    private static string[] Stored()
    {
        return new ValidatedList(GroupingKind.NoGrouping).Cast<ShoppingItem2>()
            .Select(i => i.GetName() + (i.IsPurchased() ? "+" : "")).OrderBy(n => n).ToArray();
    }

    /// <summary>The pixels of the button's top left 20 by 20, after a paint of the given area.</summary>
    private static Color[] Painted(Control button, Rectangle area)
    {
        // The bitmap has the button's full size, but only its top left 20 by 20 pixels are
        // compared.
        using (var bitmap = new Bitmap(button.Width, button.Height))
        {
            using (var graphics = Graphics.FromImage(bitmap))
                Ui.Call(button, "OnPaint", new PaintEventArgs(graphics, area));
            // Row-major order over the 400 pixels: x is `i % 20` and y is `i / 20`, so `i = 21`
            // reads pixel (1, 1).
            return Enumerable.Range(0, 400).Select(i => bitmap.GetPixel(i % 20, i / 20)).ToArray();
        }
    }

    /// <summary>A repaint of part of the button draws its image where a whole paint puts it.</summary>
    private static void AssertPartialRepaintKeepsTheImage(Control button)
    {
        // The second paint is clipped to the top left corner. Equal pixels show that the image
        // lands where a whole paint puts it, rather than shifting with the clip area.
        Assert.Equal(Painted(button, button.ClientRectangle), Painted(button, new Rectangle(0, 0, 20, 20)));
    }

    /// <summary>
    /// Rows on show are in name order, whatever order the entries were stored in.
    /// </summary>
    [Fact]
    public void StartShowsTheStoredEntries()
    {
        using (var form = Open("Milch", "Brot"))
            Assert.Equal(new[] { "Brot", "Milch" }, Ui.Rows(List(form)));
        var entries = new ValidatedList(GroupingKind.NoGrouping);
        // `SyncRoot` must hand back the same object on each call, or locking on it would guard
        // nothing.
        Assert.Same(entries.SyncRoot, entries.SyncRoot);
    }

    [Fact]
    public void EntryIsAddedByEnterOrTheAddButtonAndABlankOneIsIgnored()
    {
        using (var form = Open())
        {
            var box = Ui.Field<TextBox>(form, "inputbox");
            box.Text = "Milch";
            // '\r' is the key char of Enter, the same route as the add button.
            Ui.Call(form, "inputBox_KeyPress", box, new KeyPressEventArgs('\r'));
            box.Text = "Brot";
            Ui.Click(form, "addButton_Click");
            box.Text = "   ";
            Ui.Click(form, "addButton_Click");

            Assert.Equal(new[] { "Brot", "Milch" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Brot", "Milch" }, Stored());
            // The blank text stays in the box and adds no entry.
            Assert.Equal("   ", box.Text);
            AssertPartialRepaintKeepsTheImage(Ui.Field<Control>(form, "addButton"));
        }
    }

    [Fact]
    public void TickIsStoredAndTheUncheckedFirstSortFollows()
    {
        using (var form = Open("Apfel", "Brot"))
        {
            // The new sorting only takes effect once the load handler rebuilds the list.
            Ui.Field<ListDisplayOptions>(form, "_displayOptions").Sorting = SortingOption.OrderByItemNameUncheckedFirst;
            Ui.Click(form, "MainForm_Load");
            ((SensePanelCheckboxItem)Ui.Row(List(form), "Apfel")).Status = ItemStatus.On;
            // The ticked "Apfel" moves below the unticked "Brot", and the tick is stored at once.
            Assert.Equal(new[] { "Brot", "Apfel" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Apfel+", "Brot" }, Stored());

            ((SensePanelCheckboxItem)Ui.Row(List(form), "Apfel")).Status = ItemStatus.Off;
            // Unticking restores plain name order and clears the purchased mark.
            Assert.Equal(new[] { "Apfel", "Brot" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Apfel", "Brot" }, Stored());
        }
    }

    [Fact]
    public void EntryIsRenamedFromTheContextMenu()
    {
        using (var form = Open("Brot"))
        {
            // Needs an X server with the XTest extension. The right button held on the server is
            // what opens the menu, and the result is whether the menu popped up.
            Assert.True(Ui.PressAndHold(List(form), Ui.Row(List(form), "Brot"), Ui.Field<ContextMenu>(form, "_contextMenu")));
            // Registered before the edit handler, because that handler blocks in the dialog's
            // modal loop until the callback closes it.
            Ui.WhenShown<ItemEntryForm>(dialog =>
            {
                Ui.Field<TextBox>(dialog, "txtItemName").Text = "Vollkornbrot";
                Ui.Click(dialog, "btnFinish_Click");
            });
            // The rename acts on the row the press and hold left focused.
            Ui.Click(form, "menuItem_Edit_Click");

            Assert.Equal(new[] { "Vollkornbrot" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Vollkornbrot" }, Stored());
        }
    }

    /// <summary>
    /// Checks the dialog alone, without the main window.
    /// </summary>
    [Fact]
    public void RenameKeepsTheDialogOpenOnABlankName()
    {
        using (var dialog = new ItemEntryForm(new ShoppingItem2("Brot")))
        {
            Ui.Field<TextBox>(dialog, "txtItemName").Text = " ";
            Ui.Click(dialog, "btnFinish_Click");
            // `DialogResult.None` means the dialog stays open and the name is not taken.
            Assert.Equal(DialogResult.None, dialog.DialogResult);
        }
    }

    [Fact]
    public void EntryIsDeletedFromTheContextMenu()
    {
        using (var form = Open("Brot", "Milch"))
        {
            // The delete handler acts on the focused row, so this picks "Brot" without a gesture.
            Ui.Focus(List(form), Ui.Row(List(form), "Brot"));
            Ui.Click(form, "menuItem_Delete_Click");

            Assert.Equal(new[] { "Milch" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Milch" }, Stored());
        }
    }

    [Fact]
    public void ListIsClearedAfterYesAndTheMenuIsDisabledWhenEmpty()
    {
        using (var form = Open("Brot", "Milch"))
        {
            // "No" must leave both entries stored.
            Ui.Answer(DialogResult.No);
            Ui.Click(form, "menuItemListeLoeschen_Click");
            Assert.Equal(2, Stored().Length);

            Ui.Answer(DialogResult.Yes);
            Ui.Click(form, "menuItemListeLoeschen_Click");
            Assert.Empty(Ui.Rows(List(form)));
            Assert.Empty(Stored());

            // The popup handler works out the menu states, so the items must be disabled once the
            // list is empty.
            Ui.Click(form, "menuEdit_Popup");
            Assert.False(Ui.Field<MenuItem>(form, "_menuItemClearList").Enabled);
            Assert.False(Ui.Field<MenuItem>(form, "_menuItemClearCheckedItems").Enabled);
        }
    }

    [Fact]
    public void OnlyTheTickedEntriesAreRemovedAfterYes()
    {
        using (var form = Open("Apfel", "Brot"))
        {
            ((SensePanelCheckboxItem)Ui.Row(List(form), "Apfel")).Status = ItemStatus.On;
            Ui.Answer(DialogResult.Yes);
            // Only ticked entries go; "Brot" stays in the window and in the database.
            Ui.Click(form, "menuItemAbgehakteLoeschen_Click");

            Assert.Equal(new[] { "Brot" }, Ui.Rows(List(form)));
            Assert.Equal(new[] { "Brot" }, Stored());
        }
    }

    [Fact]
    public void OptionsFilterTickedEntriesAndGroupUnderCollapsibleHeaders()
    {
        using (var form = Open("Brot", "Milch"))
        {
            // Stores a catalogue group "Obst" with product "Apfel". The entry is linked to it by
            // product id and stored after the form has loaded, so `MainForm_Load` is run again to
            // show it.
            var apple = Database.Product(new ItemCollection(), "Obst", "Apfel");
            var entry = new ShoppingItem2("Apfel");
            entry.SetProductId(apple.GetId());
            new ValidatedList(GroupingKind.NoGrouping).Add(entry);
            Ui.Click(form, "MainForm_Load");
            ((SensePanelCheckboxItem)Ui.Row(List(form), "Milch")).Status = ItemStatus.On;

            Ui.WhenShown<ListOptionsForm>(dialog =>
            {
                // Index 1 of each box selects `ShowUncheckItemsOnly` and `GroupByProductGroup`, as
                // the stored options checked below show.
                Ui.Field<ComboBox>(dialog, "cmbCheckedItems").SelectedIndex = 1;
                Ui.Field<ComboBox>(dialog, "cmbGrouping").SelectedIndex = 1;
                Ui.Click(dialog, "btnFinish_Click");
            });
            Ui.Click(form, "menuItem_Settings_Click");
            // The ticked "Milch" is hidden. "Brot" has no product, so it falls under "(ohne)", and
            // "Apfel" falls under its product group "Obst".
            Assert.Equal(new[] { "[(ohne)]", "Brot", "[Obst]", "Apfel" }, Ui.Rows(List(form)));

            // Tapping a header collapses it, hiding its entries; a second tap shows them again.
            Ui.Tap(List(form), List(form)[0]);
            Assert.Equal(new[] { "[(ohne)]", "[Obst]", "Apfel" }, Ui.Rows(List(form)));
            Ui.Tap(List(form), List(form)[0]);
            Assert.Equal(new[] { "[(ohne)]", "Brot", "[Obst]", "Apfel" }, Ui.Rows(List(form)));

            // A new options object reads the choices back from the database, so they outlast the
            // dialog.
            var kept = new ListDisplayOptions();
            Assert.Equal(CheckedItemsOption.ShowUncheckItemsOnly, kept.CheckedItems);
            Assert.Equal(GroupingOption.GroupByProductGroup, kept.Grouping);
        }
    }

    [Fact]
    public void EntriesAreImportedFromTheProductsPickedInTheCatalogue()
    {
        using (var form = Open())
        {
            // Puts one group with one product into the catalogue the picker lists.
            var apple = Database.Product(new ItemCollection(), "Obst", "Apfel");
            Ui.WhenShown<ItemPickerForm>(picker =>
            {
                var list = Ui.Field<SenseListControl>(picker, "senseList");
                // The first tap opens the group; the second ticks the product at the row's right
                // end.
                Ui.Tap(list, Ui.Row(list, "Obst"));
                Ui.Tap(list, Ui.Row(list, "Apfel"));
                Ui.Click(picker, "menuItemOk_Click");
                Ui.Click(picker, "menuItemOk_Click");
            });
            Ui.Click(form, "importButton_Click");

            Assert.Equal(new[] { "Apfel" }, Ui.Rows(List(form)));
            // The imported entry keeps the id of the product it came from.
            Assert.Equal(apple.GetId(), new ValidatedList(GroupingKind.NoGrouping).GetItem(0).GetProductId());
            AssertPartialRepaintKeepsTheImage(Ui.Field<Control>(form, "importButton"));
        }
    }

    [Fact]
    public void AboutShowsTheProductAndItsVersion()
    {
        using (var about = new AboutForm())
        {
            Assert.Equal("Mobile Shopping List", Ui.Field<SenseLabelControl>(about, "productNameLabel").Text);
            Assert.Equal("Version 1.0", Ui.Field<SenseLabelControl>(about, "versionLabel").Text);
        }
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        Database.Fresh();
        MainForm4 form = null;
        // Runs the form the way the program does, with `Application.Run` on its own thread. The
        // exit handler is clicked as soon as the form is shown.
        var program = new Thread(() =>
        {
            form = new MainForm4();
            form.Shown += (sender, e) => Ui.Click(form, "menuItem_Finish_Click");
            Application.Run(form);
        });
        // Windows Forms needs a single-threaded apartment thread.
        program.SetApartmentState(ApartmentState.STA);
        program.Start();
        // The message loop must end within 10 seconds, and the form must be disposed, showing that
        // exit closed it.
        Assert.True(program.Join(10000));
        Assert.True(form.IsDisposed);
    }
}
