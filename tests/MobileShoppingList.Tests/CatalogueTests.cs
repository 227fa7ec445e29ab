using System;
using System.Linq;
using System.Windows.Forms;
using StedySoft.SenseSDK;
using Xunit;

/// <summary>
/// Product groups with their products, and shops with the products each sells, run through their
/// managers' own handlers.
/// </summary>
public class CatalogueTests
{
    private static SenseListControl List(Form form, string name)
    {
        return Ui.Field<SenseListControl>(form, name);
    }

    /// <summary>Types the name into the dialog of type T when it shows, and accepts it.</summary>
    private static void Enter<T>(string name, string textBox, string accept) where T : Form
    {
        // The handler must be registered before the action that opens the dialog. Nested dialogs
        // therefore register the innermost one first.
        Ui.WhenShown<T>(dialog =>
        {
            Ui.Field<TextBox>(dialog, textBox).Text = name;
            Ui.Click(dialog, accept);
        });
    }

    /// <summary>Opens a manager from the main window's menu and runs the steps in it.</summary>
    private static void Manage<T>(string menuHandler, Action<T> steps) where T : Form
    {
        using (var main = new MainForm4())
        {
            // The manager is closed after the steps, and the main window is disposed when the
            // using block ends.
            Ui.WhenShown<T>(manager =>
            {
                steps(manager);
                manager.Close();
            });
            Ui.Click(main, menuHandler);
        }
    }

    [Fact]
    public void ProductGroupIsAddedRenamedAndRemovedWithItsProducts()
    {
        Database.Fresh();
        // The seeded group holds a product, so removing it also checks that its products go with
        // it.
        Database.Product(new ItemCollection(), "Obst", "Apfel");
        ShoppingItem fruit = null;
        Manage<MainForm>("menuItem_ManageProductGroups_Click", form =>
        {
            Enter<AddItemForm>("Gemüse", "txtItemName", "menuItem_Finish_Click");
            Ui.Click(form, "AddProductGroup");
            // Rows are in name order: Gemüse comes before Obst although it was added later.
            Assert.Equal(new[] { "Gemüse", "Obst" }, Ui.Rows(List(form, "list")));

            Ui.Focus(List(form, "list"), Ui.Row(List(form, "list"), "Obst"));
            Enter<AddItemForm>("Früchte", "txtItemName", "menuItem_Finish_Click");
            Ui.Click(form, "EditProductGroup");
            Assert.Equal(new[] { "Früchte", "Gemüse" }, Ui.Rows(List(form, "list")));

            // The group is captured before removal, so afterwards its products can still be asked
            // for by that group.
            fruit = (ShoppingItem)Ui.Row(List(form, "list"), "Früchte").Tag;
            Ui.Focus(List(form, "list"), Ui.Row(List(form, "list"), "Früchte"));
            // Ui.Answer is set before the click, because removal asks for a confirmation.
            Ui.Answer(DialogResult.Yes);
            Ui.Click(form, "RemoveProductGroupClick");
            Assert.Equal(new[] { "Gemüse" }, Ui.Rows(List(form, "list")));
        });

        Assert.Equal(new[] { "Gemüse" }, new ItemCollection().Cast<ShoppingItem>().Select(g => g.GetName()));
        Assert.Empty(ShoppingListRepository.GetProductsByCategory(fruit));
    }

    [Fact]
    public void ProductIsAddedRenamedMovedToAnotherGroupAndDeleted()
    {
        Database.Fresh();
        var groups = new ItemCollection();
        groups.Add(new ShoppingItem("Obst"));
        groups.Add(new ShoppingItem("Gemüse"));
        using (var form = new MainForm())
        {
            form.Show();
            var list = List(form, "list");
            Ui.Tap(list, Ui.Row(list, "Obst"));
            Enter<ItemEntryForm2>("Karotte", "txtItemName", "btnFinish_Click");
            Ui.Click(form, "AddItem");
            Assert.Equal(new[] { "Karotte" }, Ui.Rows(list));

            Ui.Focus(list, Ui.Row(list, "Karotte"));
            Ui.WhenShown<ItemEntryForm2>(dialog =>
            {
                Ui.Field<TextBox>(dialog, "txtItemName").Text = "Möhre";
                // Index 1 is Gemüse, the second group added. Once moved, the product leaves the
                // open Obst list.
                Ui.Field<ComboBox>(dialog, "cmbGroup").SelectedIndex = 1;
                Ui.Click(dialog, "btnFinish_Click");
            });
            Ui.Click(form, "EditItem");
            Assert.Empty(Ui.Rows(list));

            Ui.Click(form, "GoBack");
            Ui.Tap(list, Ui.Row(list, "Gemüse"));
            Assert.Equal(new[] { "Möhre" }, Ui.Rows(list));
            var products = new ValidatedItemList(groups.GetItem(1));
            // SyncRoot must return the same object on every read, or locking on it would not
            // serialize anything.
            Assert.Same(products.SyncRoot, products.SyncRoot);
            Assert.Empty(new ValidatedItemList(groups.GetItem(0)));

            Ui.Focus(list, Ui.Row(list, "Möhre"));
            Ui.Click(form, "DeleteItem");
            Assert.Empty(Ui.Rows(list));
            Assert.Empty(new ValidatedItemList(groups.GetItem(1)));
        }
    }

    [Fact]
    public void ShopIsAddedRenamedAndRemoved()
    {
        Database.Fresh();
        Manage<MainForm2>("menuItem_ManageShops_Click", form =>
        {
            Enter<AddItemForm2>("Markt", "txtName", "AcceptOnClick");
            Ui.Click(form, "menuItemAdd_Click");
            Assert.Equal(new[] { "Markt" }, Ui.Rows(List(form, "shopsList")));

            // True means the context menu opened on the held row, which the edit command then acts
            // on.
            Assert.True(Ui.PressAndHold(List(form, "shopsList"), Ui.Row(List(form, "shopsList"), "Markt"), Ui.Field<ContextMenu>(form, "contextMenu1")));
            Enter<AddItemForm2>("Wochenmarkt", "txtName", "AcceptOnClick");
            Ui.Click(form, "contextMenuItemEdit_Click");
            var shops = new ItemList();
            Assert.Equal("Wochenmarkt", shops[0].GetName());
            Assert.Same(shops.SyncRoot, shops.SyncRoot);

            Ui.Focus(List(form, "shopsList"), Ui.Row(List(form, "shopsList"), "Wochenmarkt"));
            Ui.Click(form, "contextMenuItemRemove_Click");
            Assert.Empty(Ui.Rows(List(form, "shopsList")));
        });

        Assert.Equal(0, new ItemList().Count);
    }

    [Fact]
    public void ShopsProductsArePickedWithTheStoredOnesTickedAndDeletedByContextMenu()
    {
        Database.Fresh();
        var groups = new ItemCollection();
        var apple = Database.Product(groups, "Obst", "Apfel");
        // Birne and Kirsche join Obst without a shop link; only Apfel is linked to the shop.
        foreach (var name in new[] { "Birne", "Kirsche" })
        {
            var product = new ImportedItem(apple.GetShoppingItem());
            product.SetName(name);
            apple.GetShoppingItem().GetItems().Add(product);
        }
        var shop = new ValidatedItem("Markt");
        shop.GetProducts().Add(new ItemPair(shop, apple));
        new ItemList().Add(shop);

        using (var form = new MainForm2())
        {
            form.Show();
            Ui.Focus(List(form, "shopsList"), Ui.Row(List(form, "shopsList"), "Markt"));
            Ui.WhenShown<AddItemForm2>(editor =>
            {
                Ui.WhenShown<ShoppingListForm>(products =>
                {
                    Ui.WhenShown<ItemPickerForm>(picker =>
                    {
                        var catalogue = List(picker, "senseList");
                        Ui.Tap(catalogue, Ui.Row(catalogue, "Obst"));
                        // Apfel starts ticked because its link to the shop is already stored.
                        Assert.Equal(ItemStatus.On, ((SensePanelCheckboxItem)Ui.Row(catalogue, "Apfel")).Status);
                        Ui.Tap(catalogue, Ui.Row(catalogue, "Birne"));
                        Ui.Tap(catalogue, Ui.Row(catalogue, "Kirsche"));
                        Ui.Click(picker, "menuItemOk_Click");
                        Ui.Click(picker, "menuItemOk_Click");
                    });
                    Ui.Click(products, "mniAdd_Click");
                    var chosen = List(products, "slbProducts");
                    // Kirsche is removed after picking, so only Apfel and the newly picked Birne
                    // should be stored.
                    Ui.Focus(chosen, Ui.Row(chosen, "Kirsche"));
                    Ui.Click(products, "mniDelete_Click");
                    Ui.Click(products, "mniOk_Click");
                });
                Ui.Click(editor, "ProductsOnClick");
                Ui.Call(editor, "Accept");
            });
            Ui.Click(form, "contextMenuItemEdit_Click");
        }

        // Sorted, because the storage order is not part of the rule.
        var stored = ShoppingListRepository.GetStoreProductEntries(new ItemList()[0]).Select(p => p.Product.GetName()).OrderBy(n => n);
        Assert.Equal(new[] { "Apfel", "Birne" }, stored);
    }

    [Fact]
    public void ShopsProductLinksAreReplacedNotDoubledWhenSavedAgain()
    {
        Database.Fresh();
        var apple = Database.Product(new ItemCollection(), "Obst", "Apfel");
        var shops = new ItemList();
        var shop = new ValidatedItem("Markt");
        shop.GetProducts().Add(new ItemPair(shop, apple));
        shops.Add(shop);

        // Saving twice must leave one link, so each save replaces the shop's links.
        shops.UpdateItem(shop);
        shops.UpdateItem(shop);

        Assert.Single(ShoppingListRepository.GetStoreProductEntries(shop));
    }
}
