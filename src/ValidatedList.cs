using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
/// Custom strongly typed list class to enforce integrity constraints and keep the store in sync.
/// </summary>
public sealed partial class ValidatedList : ICollection<ShoppingItem2>, System.Collections.ICollection
{
	#region Private Attributes
	/// <summary>
	/// List of items.
	/// </summary>
	private List<ShoppingItem2> _items = null;
	#endregion

	#region Constructor
	/// <summary>
	/// Initializes a new instance of the <see cref="ValidatedList"/> class.
	/// </summary>
	/// <param name="type">The type of collection</param>
	public ValidatedList(GroupingKind type)
	{
		// The source depends on the grouping kind, and any other kind fails before a list is
		// built.
		IEnumerable<ShoppingItem2> items;

		switch (type)
		{
			case GroupingKind.NoGrouping:
				items = ShoppingListRepository.GetEntries();
				break;
			case GroupingKind.GroupedByProductGroup:
				items = ShoppingListRepository.GetEntriesByProductGroup();
				break;
			case GroupingKind.GroupedByShop:
				items = ShoppingListRepository.GetEntriesByShop();
				break;
			default:
				// A grouping kind not listed above is treated as a programming error, so no
				// instance is created with a null list.
				throw new InvalidProgramException();
		}
		// The repository result is copied once here, and later edits change only this copy unless
		// a method also writes to the store.
		_items = new List<ShoppingItem2>(items);
	}
	#endregion

	#region Item Access
	/// <summary>
	/// Gets the item at the specified index.
	/// </summary>
	/// <param name="index">The index.</param>
	/// <returns>The item.</returns>
	[ParameterValidation]
	public ShoppingItem2 GetItem(int index)
	{
		return _items[index];
	}

	/// <summary>
	/// Sets the item at the specified index.
	/// </summary>
	/// <param name="index">The index.</param>
	/// <param name="item">The item.</param>
	[ParameterValidation]
	public void SetItem(int index, ShoppingItem2 item)
	{
		_items[index] = item;
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Adds the specified item.
	/// </summary>
	/// <param name="item">The item.</param>
	[ParameterValidation]
	public void Add([NotNull] ShoppingItem2 item)
	{
		// The store is written before the in-memory add, so a failing save leaves the list
		// unchanged.
		ShoppingListRepository.SaveEntry(item);
		_items.Add(item);
	}

	/// <summary>
	/// Writes the specified item back to the store.
	/// </summary>
	/// <param name="item">The item.</param>
	[ParameterValidation]
	public void UpdateItem(ShoppingItem2 item)
	{
		ShoppingListRepository.UpdateEntry(item);
	}

	/// <summary>
	/// Swaps the positions of the specified items.
	/// </summary>
	/// <param name="first">The first item.</param>
	/// <param name="second">The second item.</param>
	[ParameterValidation]
	public void Swap(ShoppingItem2 first, ShoppingItem2 second)
	{
		int firstIndex, secondIndex;
		// Both items must already be in the list, and an item not found throws before anything is
		// written to the store.
		firstIndex = _items.IndexOf(first);
		if (firstIndex == -1)
			throw new InvalidProgramException();

		secondIndex = _items.IndexOf(second);
		if (secondIndex == -1)
			throw new InvalidProgramException();

		// Store updates come before the in-memory swap, and the first item is written again after
		// the second.
		ShoppingListRepository.UpdateEntry(first);
		ShoppingListRepository.UpdateEntry(second);
		ShoppingListRepository.UpdateEntry(first);
		// If both arguments are the same item, both indexes match and the list ends unchanged.
		_items[firstIndex] = second;
		_items[secondIndex] = first;
	}

	/// <summary>
	/// Deletes the purchased items from the store and the collection.
	/// </summary>
	[ParameterValidation]
	public void RemovePurchased()
	{
		ShoppingListRepository.DeletePurchasedEntries();

		// The matches are copied with ToArray before removal, because removing from the list while
		// the query enumerates it would throw.
		IEnumerable<ShoppingItem2> purchasedItems = _items.Where(candidate => candidate.IsPurchased());
		foreach (ShoppingItem2 item in purchasedItems.ToArray())
		{
			_items.Remove(item);
		}
	}

	/// <summary>
	/// Clears the collection.
	/// </summary>
	[ParameterValidation]
	public void Clear()
	{
		// The store is purged before the in-memory list is cleared, so a failure leaves the items
		// in memory.
		ShoppingListRepository.DeleteAllEntries();
		_items.Clear();
	}

	/// <summary>
	/// Copies to array.
	/// </summary>
	/// <param name="array">The array.</param>
	/// <param name="index">The index.</param>
	[ParameterValidation]
	public void CopyTo(Array array, int index)
	{
		// The copy goes through a typed array so the untyped ICollection overload can reach any
		// compatible target array.
		_items.ToArray().CopyTo(array, index);
	}

	/// <summary>
	/// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"></see>.
	/// </summary>
	/// <value></value>
	public object SyncRoot
	{
		[ParameterValidation]
		get
		{
			// The inner list's own sync root, so every caller locks the same object.
			return ((System.Collections.ICollection)_items).SyncRoot;
		}
	}

	/// <summary>
	/// Returns an enumerator that iterates through a collection.
	/// </summary>
	/// <returns>
	/// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
	/// </returns>
	[ParameterValidation]
	public System.Collections.IEnumerator GetEnumerator()
	{
		return _items.GetEnumerator();
	}

	/// <summary>
	/// Copies to.
	/// </summary>
	/// <param name="items">The items.</param>
	/// <param name="index">The index.</param>
	[ParameterValidation]
	public void CopyTo(ShoppingItem2[] items, int index)
	{
		_items.CopyTo(items, index);
	}
	#endregion

	#region ICollection<ShoppingItem2> Members

	/// <summary>
	/// Gets the number of items.
	/// </summary>
	public int Count
	{
		get { return _items.Count; }
	}

	/// <summary>
	/// Gets a value indicating whether the list is read only.
	/// </summary>
	public bool IsReadOnly
	{
		get { return false; }
	}

	/// <summary>
	/// Gets a value indicating whether access to the list is synchronized.
	/// </summary>
	public bool IsSynchronized
	{
		get { return false; }
	}

	/// <summary>
	/// Determines whether the list contains the specified item.
	/// </summary>
	/// <param name="item">The item.</param>
	[ParameterValidation]
	public bool Contains(ShoppingItem2 item)
	{
		return _items.Contains(item);
	}

	/// <summary>
	/// Deletes the specified item from the store and the list.
	/// </summary>
	/// <param name="item">The item.</param>
	[ParameterValidation]
	public bool Remove(ShoppingItem2 item)
	{
		ShoppingListRepository.DeleteEntry(item.GetId());
		return _items.Remove(item);
	}

	/// <summary>
	/// The explicit generic enumerator walks the same backing list as the non-generic one.
	/// </summary>
	IEnumerator<ShoppingItem2> IEnumerable<ShoppingItem2>.GetEnumerator()
	{
		return _items.GetEnumerator();
	}

	#endregion
}
