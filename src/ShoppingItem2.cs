using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
///     Holds a single shopping list item.
/// </summary>
[ParameterValidation]
public sealed class ShoppingItem2
{
    private int _id;
    private string _groupName;
    private string _name;
    /// <summary>
    /// Null means the entry comes from no product.
    /// </summary>
    private int? _productId;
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

    public void SetId(int id)
    {
        _id = id;
    }

    public int GetId()
    {
        return _id;
    }

    public string GetGroupName()
    {
        return _groupName;
    }

    public void SetGroupName(string groupName)
    {
        _groupName = groupName;
    }

    public string GetName()
    {
        return _name;
    }

    public void SetName(string name)
    {
        _name = name;
    }

    public int? GetProductId()
    {
        return _productId;
    }

    /// <summary>
    /// Null clears any product already set.
    /// </summary>
    public void SetProductId(int? productId)
    {
        _productId = productId;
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
