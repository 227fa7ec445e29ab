/*
 * Holds an item's id and name, plus a product collection that is built on the first request and
 * constructed with this item.
 */
using Mobile.ShoppingList.Aspects.Validation;

public sealed class ValidatedItem
{
    private ItemCollection2 products;
    private int id;
    private string name;

    /// <summary>
    /// Name stays null until SetName is called.
    /// </summary>
    public ValidatedItem()
    {
    }

    /// <summary>
    /// The name argument is marked NotNull, NotEmpty and MaxLength 40 with Order values 1 to 3;
    /// SetName's own parameter carries none of these marks.
    /// </summary>
    [ParameterValidation]
    public ValidatedItem([MaxLength(40, Order = 3)][NotEmpty(Order = 2)][NotNull(Order = 1)]string name)
    {
        SetName(name);
    }

    [ParameterValidation]
    public void SetId(int id)
    {
        this.id = id;
    }

    [ParameterValidation]
    public int GetId()
    {
        return this.id;
    }

    [ParameterValidation]
    public string GetName()
    {
        return this.name;
    }

    [ParameterValidation]
    public void SetName(string name)
    {
        this.name = name;
    }

    [ParameterValidation]
    public ItemCollection2 GetProducts()
    {
        // The collection is created once and then reused, so every later call returns the same
        // instance.
        if (products == null)
        {
            products = new ItemCollection2(this);
        }
        return products;
    }
}
