using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
///     Holds a single shopping list item.
/// </summary>
[ParameterValidation]
public sealed class ShoppingItem2
{
    private int _quantity;
    private string _notes;
    private string _name;
    /// <summary>
    /// Null means the item has no priority.
    /// </summary>
    private int? _priority;
    private bool _isPurchased;

    /// <summary>
    /// Empty constractor.
    /// </summary>
    public ShoppingItem2()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ShoppingItem2" /> class.
    /// </summary>
    /// <param name="name">The name.</param>
    public ShoppingItem2([MaxLength(40, Order = 3)] [NotEmpty(Order = 2)] [NotNull(Order = 1)] string name)
    {
        // The parameter attributes are checked in their Order values before this runs: null first,
        // then empty, then longer than 40 characters. A name that reaches this call has passed all
        // three checks.
        SetName(name);
    }

    public void SetQuantity(int quantity)
    {
        _quantity = quantity;
    }

    public int GetQuantity()
    {
        return _quantity;
    }

    public string GetNotes()
    {
        return _notes;
    }

    public void SetNotes(string notes)
    {
        _notes = notes;
    }

    public string GetName()
    {
        return _name;
    }

    public void SetName(string name)
    {
        _name = name;
    }

    public int? GetPriority()
    {
        return _priority;
    }

    /// <summary>
    /// Null clears any priority already set.
    /// </summary>
    public void SetPriority(int? priority)
    {
        _priority = priority;
    }

    public void SetPurchased(bool isPurchased)
    {
        _isPurchased = isPurchased;
    }

    public bool IsPurchased()
    {
        return _isPurchased;
    }
}
