/*
 * Holds an item's id, its name and a list of items bound to it. The name-taking constructor
 * declares checks in order 1 to 3: not null, not empty, at most 40 characters. SetName and SetId
 * store values without checks.
 */
using Mobile.ShoppingList.Aspects.Validation;

[ParameterValidation]
public sealed class ShoppingItem
{
    #region Private Variables (3)

    private ValidatedItemList items;
    private int id;
    private string name;

    #endregion Private Variables

    #region Constructors (2)

    public ShoppingItem()
    {
    }

    public ShoppingItem([NotNull(Order = 1)] [NotEmpty(Order = 2)] [MaxLength(40, Order = 3)] string name)
    {
        SetName(name);
    }

    #endregion Constructors

    #region Public Methods (4)

    public void SetId(int value)
    {
        id = value;
    }

    public int GetId()
    {
        return id;
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public ValidatedItemList GetItems()
    {
        // The list is created on the first call and bound to this item. Later calls return that
        // same instance, so changes made through it are kept.
        if (items == null)
        {
            items = new ValidatedItemList(this);
        }
        return items;
    }

    #endregion Public Methods
}
