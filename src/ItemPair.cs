using System.ComponentModel;
using System.Data.Common;

/// <summary>
/// This class represents a combination of the <see cref="ValidatedItem"/> and the <see cref="ImportedItem"/> objects.
/// </summary>
public sealed class ItemPair
{
	#region Public properties

	/// <summary>
	/// Gets the category.
	/// </summary>
	/// <value>The category.</value>
	public ValidatedItem Category { get; private set; }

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
	/// <param name="category">The category.</param>
	/// <param name="product">The product.</param>
	public ItemPair([NotNull] ValidatedItem category, [NotNull] ImportedItem product)
	{
		// Both values are set only here, so a pair never changes after construction.
		this.Category = category;
		// The NotNull attributes only mark intent; no null check runs in this constructor.
		this.Product = product;
	}

	#endregion
}
