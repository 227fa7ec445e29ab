using System.ComponentModel;
using System.Data.Common;

/// <summary>
/// This class represents a combination of the <see cref="ValidatedItem"/> and the <see cref="ImportedItem"/> objects.
/// </summary>
public sealed class ItemPair
{
	#region Public properties

	/// <summary>
	/// Gets the shop.
	/// </summary>
	/// <value>The shop.</value>
	public ValidatedItem Shop { get; private set; }

	/// <summary>
	/// Gets the product.
	/// </summary>
	/// <value>The product.</value>
	public ImportedItem Product { get; private set; }

	#endregion

	#region Class constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemPair"/> class.
	/// </summary>
	/// <param name="shop">The shop.</param>
	/// <param name="product">The product.</param>
	public ItemPair([NotNull] ValidatedItem shop, [NotNull] ImportedItem product)
	{
		// Both values are set only here, so a pair never changes after construction.
		this.Shop = shop;
		// The NotNull attributes only mark intent; no null check runs in this constructor.
		this.Product = product;
	}

	#endregion
}
