using System.Linq;
using Xunit;

/// <summary>
/// Product groups with their products, and shops with the products each sells.
/// </summary>
public class CatalogueTests
{
    [Fact]
    public void ProductGroupIsAddedRenamedAndRemovedWithItsProducts()
    {
        Database.Fresh();
        var groups = new ItemCollection();
        var apple = Database.Product(groups, "Obst", "Apfel");
        var group = apple.GetShoppingItem();

        group.SetName("Früchte");
        groups.ValidateItem(group);
        Assert.Equal("Früchte", new ItemCollection().GetItem(0).GetName());

        groups.Remove(group);
        Assert.Equal(0, new ItemCollection().Count);
        Assert.Empty(ShoppingListRepository.GetProductsByCategory(group));
    }

    [Fact]
    public void ProductIsRenamedMovedToAnotherGroupAndDeleted()
    {
        Database.Fresh();
        var groups = new ItemCollection();
        var apple = Database.Product(groups, "Obst", "Apfel");
        var fruit = apple.GetShoppingItem();
        var vegetables = new ShoppingItem("Gemüse");
        groups.Add(vegetables);

        apple.SetName("Äpfel");
        fruit.GetItems().CheckItem(apple);
        Assert.Equal("Äpfel", new ValidatedItemList(fruit).GetItem(0).GetName());

        // Moved as MainForm moves it once the editor changed its group.
        apple.SetShoppingItem(vegetables);
        fruit.GetItems().Remove(apple);
        vegetables.GetItems().Add(apple);
        Assert.Empty(new ValidatedItemList(fruit));
        Assert.Equal("Äpfel", new ValidatedItemList(vegetables).GetItem(0).GetName());

        vegetables.GetItems().Remove(apple);
        Assert.Empty(new ValidatedItemList(vegetables));
    }

    [Fact]
    public void ShopIsAddedRenamedAndRemoved()
    {
        Database.Fresh();
        var shops = new ItemList();
        var shop = new ValidatedItem("Markt");
        shops.Add(shop);

        shop.SetText("Wochenmarkt");
        shops.ValidateItem(shop);
        Assert.Equal("Wochenmarkt", new ItemList()[0].GetText());

        shops.Remove(shop);
        Assert.Equal(0, new ItemList().Count);
    }

    [Fact]
    public void ShopsProductsAreStoredAndReplacedWhenSavedAgain()
    {
        Database.Fresh();
        var groups = new ItemCollection();
        var apple = Database.Product(groups, "Obst", "Apfel");
        var pear = new ImportedItem(apple.GetShoppingItem());
        pear.SetName("Birne");
        apple.GetShoppingItem().GetItems().Add(pear);
        var shops = new ItemList();
        var shop = new ValidatedItem("Markt");
        shop.GetDetail().Add(new ItemPair(shop, apple));
        shops.Add(shop);

        shop.GetDetail().Add(new ItemPair(shop, pear));
        shops.ValidateItem(shop);
        shops.ValidateItem(shop);

        var stored = ShoppingListRepository.GetStoreProductEntries(shop).Select(p => p.Product.GetName()).OrderBy(n => n);
        Assert.Equal(new[] { "Apfel", "Birne" }, stored);
    }
}
