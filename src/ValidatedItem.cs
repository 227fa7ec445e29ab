using Mobile.ShoppingList.Aspects.Validation;

public sealed class ValidatedItem
{
    private ItemCollection2 detail;
    private int number;
    private string text;

    /// <summary>
    /// Text stays null until SetText is called.
    /// </summary>
    public ValidatedItem()
    {
    }

    [ParameterValidation]
    public ValidatedItem([MaxLength(40, Order = 3)][NotEmpty(Order = 2)][NotNull(Order = 1)]string text)
    {
        SetText(text);
    }

    [ParameterValidation]
    public void SetNumber(int number)
    {
        this.number = number;
    }

    [ParameterValidation]
    public int GetNumber()
    {
        return this.number;
    }

    [ParameterValidation]
    public string GetText()
    {
        return this.text;
    }

    [ParameterValidation]
    public void SetText(string text)
    {
        this.text = text;
    }

    [ParameterValidation]
    public ItemCollection2 GetDetail()
    {
        // Created on first request and kept, so later calls return the same collection.
        if (detail == null)
        {
            detail = new ItemCollection2(this);
        }
        return detail;
    }
}
