using Mobile.ShoppingList;
using Mobile.ShoppingList.Aspects.Validation;

public sealed class ImportedItem
{
    private int pageIndex;
    private ShoppingItem payload;
    private string label;

    /// <summary>
    /// The item is marked NotNull; label stays null and page index stays 0 until their setters are
    /// called.
    /// </summary>
    public ImportedItem([NotNull] ShoppingItem item)
    {
        SetShoppingItem(item);
    }

    [ParameterValidation]
    public void SetId(int value)
    {
        pageIndex = value;
    }

    [ParameterValidation]
    public int GetId()
    {
        return pageIndex;
    }

    [ParameterValidation]
    public ShoppingItem GetShoppingItem() 
    {
        return payload;
    }

    [ParameterValidation]
    public void SetShoppingItem(ShoppingItem value)
    {
        payload = value;
    }

    [ParameterValidation]
    public string GetName() 
    {
        return label;
    }

    [ParameterValidation]
    public void SetName(string value)
    {
        label = value;
    }

    /// <summary>
    /// Two products with the same id are the same product, so a fresh copy read from storage matches
    /// one already held.
    /// </summary>
    public override bool Equals(object obj)
    {
        ImportedItem other = obj as ImportedItem;
        return other != null && other.pageIndex == pageIndex;
    }

    public override int GetHashCode()
    {
        return pageIndex;
    }
}
