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
        SetPayload(item);
    }

    [ParameterValidation]
    public void SetPageIndex(int value)
    {
        pageIndex = value;
    }

    [ParameterValidation]
    public ShoppingItem GetPayload() 
    {
        return payload;
    }

    [ParameterValidation]
    public void SetPayload(ShoppingItem value)
    {
        payload = value;
    }

    [ParameterValidation]
    public string GetLabel() 
    {
        return label;
    }

    [ParameterValidation]
    public void SetLabel(string value)
    {
        label = value;
    }
}
