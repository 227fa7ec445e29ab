using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This class stores <see cref="ItemPair"/> objects.
/// </summary>
public sealed partial class ItemCollection2 : ICollection<ItemPair>, ICollection
{
    #region Private members

    // Collection with the item pairs
    private List<ItemPair> innerList;

    #endregion

    #region Class constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ItemCollection2"/> class. 
    /// </summary>
    /// <param name="store">Store whose product entries are loaded.</param>
    public ItemCollection2(ValidatedItem store)
    {
        // The repository result is enumerated once here, so the collection holds a snapshot of the
        // entries present at construction; later changes in storage are not reflected.
        IEnumerable<ItemPair> entries = ShoppingListRepository.GetStoreProductEntries(store);
        // The list is copied from the sequence, so adding to or clearing this collection never
        // alters what the repository returned.
        this.innerList = new List<ItemPair>(entries);
    }

    #endregion

    #region ICollection<ItemPair> Members

    /// <summary>
    /// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
    /// </summary>
    /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
    public void CopyTo(System.Array array, int arrayIndex)
    {
        // The array overload goes through a temporary array so the non-generic Array.CopyTo can
        // handle any compatible destination array type.
        this.innerList.ToArray().CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
    /// </summary>
    /// <returns>An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.</returns>
    public object SyncRoot
    {
        // The inner list's own sync root, so every caller locks the same object.
        get { return ((ICollection)this.innerList).SyncRoot; }
    }

    /// <summary>
    /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </summary>
    /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
    /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
    public void Add(ItemPair item)
    {
        // Duplicates and null are accepted, because List.Add checks neither.
        this.innerList.Add(item);
    }

    /// <summary>
    /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </summary>
    /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
    public void Clear()
    {
        this.innerList.Clear();
    }

    /// <summary>
    /// Copies to.
    /// </summary>
    /// <param name="array">The array.</param>
    /// <param name="arrayIndex">Index of the array.</param>
    public void CopyTo(ItemPair[] array, int arrayIndex)
    {
        // The destination must have room from arrayIndex for every entry, otherwise List.CopyTo
        // throws.
        this.innerList.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Gets the number of elements contained in the collection.
    /// </summary>
    public int Count
    {
        get { return this.innerList.Count; }
    }

    /// <summary>
    /// Gets a value indicating whether the collection is read-only.
    /// </summary>
    public bool IsReadOnly
    {
        get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether access to the collection is synchronized.
    /// </summary>
    public bool IsSynchronized
    {
        get { return false; }
    }

    /// <summary>
    /// Gets the item at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    public ItemPair Items(int index)
    {
        return this.innerList[index];
    }

    /// <summary>
    /// Determines whether the collection contains a specific value.
    /// </summary>
    /// <param name="item">The object to locate.</param>
    public bool Contains(ItemPair item)
    {
        return this.innerList.Contains(item);
    }

    /// <summary>
    /// Removes the first occurrence of a specific object; the store keeps its links until it is
    /// saved.
    /// </summary>
    /// <param name="item">The object to remove.</param>
    public bool Remove(ItemPair item)
    {
        return this.innerList.Remove(item);
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Returns a typed enumerator that iterates through the collection.
    /// </summary>
    IEnumerator<ItemPair> IEnumerable<ItemPair>.GetEnumerator()
    {
        return this.innerList.GetEnumerator();
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.IEnumerator"/> that can be used to iterate through the collection.
    /// </returns>
    public IEnumerator GetEnumerator()
    {
        // The enumerator is invalidated if Add or Clear runs during iteration.
        return this.innerList.GetEnumerator();
    }

    #endregion
}
