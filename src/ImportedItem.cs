using Mobile.ShoppingList;
using Mobile.ShoppingList.Aspects.Validation;

public sealed class ImportedItem
{
    private int id;
    private ShoppingItem shoppingItem;
    private string name;

    /// <summary>
    /// The item is marked NotNull; name stays null and id stays 0 until their setters are
    /// called.
    /// </summary>
    public ImportedItem([NotNull] ShoppingItem item)
    {
        SetShoppingItem(item);
    }

    [ParameterValidation]
    public void SetId(int value)
    {
        id = value;
    }

    [ParameterValidation]
    public int GetId()
    {
        return id;
    }

    [ParameterValidation]
    public ShoppingItem GetShoppingItem() 
    {
        return shoppingItem;
    }

    [ParameterValidation]
    public void SetShoppingItem(ShoppingItem value)
    {
        shoppingItem = value;
    }

    [ParameterValidation]
    public string GetName() 
    {
        return name;
    }

    [ParameterValidation]
    public void SetName(string value)
    {
        name = value;
    }

    /// <summary>
    /// Two products with the same id are the same product, so a fresh copy read from storage matches
    /// one already held.
    /// </summary>
    public override bool Equals(object obj)
    {
        ImportedItem other = obj as ImportedItem;
        return other != null && other.id == id;
    }

    public override int GetHashCode()
    {
        return id;
    }
}
