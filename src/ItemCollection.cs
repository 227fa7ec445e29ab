using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
/// 需要购买的商品列表
/// </summary>
[DefaultMember("Item")]
[ParameterValidation]
public sealed class ItemCollection
    : ICollection<ShoppingItem>, ICollection
{
    /// <summary>
    /// Holds the list loaded from the repository at construction; Add appends to it after saving,
    /// and nothing else reloads it.
    /// </summary>
    List<ShoppingItem> productGroups;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:ItemCollection"/> class.
    /// </summary>
    public ItemCollection()
    {
        // Loading happens in the constructor, so every new instance reads the repository again and
        // two instances can drift apart.
        IEnumerable<ShoppingItem> items = ShoppingListRepository.GetCategories();
        // The repository result is copied into a new list, so later changes here do not alter the
        // enumerable that was returned.
        productGroups = new List<ShoppingItem>(items);
    }

    #region Item access
    /// <summary>
    /// Gets the <see cref="T:ShoppingItem"/> at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns>The item at the specified index.</returns>
    public ShoppingItem GetItem(int index)
    {
        return productGroups[index];
    }

    /// <summary>
    /// Sets the <see cref="T:ShoppingItem"/> at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <param name="item">The item.</param>
    public void SetItem(int index, ShoppingItem item)
    {
        // Replaces the list entry only; nothing is written to the repository, so UpdateItem has
        // to be called for the change to persist.
        productGroups[index] = item;
    }

    /// <summary>
    /// Saves the changes of the specified item.
    /// </summary>
    /// <param name="item">The item.</param>
    public void UpdateItem(ShoppingItem item)
    {
        // Persists an item that already exists; the list itself is not touched here.
        ShoppingListRepository.UpdateCategory(item);
    }
    #endregion

    #region Implementation of ICollection<ShoppingItem>
    /// <summary>
    /// Copies to.
    /// </summary>
    /// <param name="array">The array.</param>
    /// <param name="index">The index.</param>
    public void CopyTo(Array array, int index)
    {
        // Locks the inner list's sync root, which is not the object SyncRoot returns, so callers
        // that lock SyncRoot are not excluded by this lock.
        lock (((ICollection)productGroups).SyncRoot)
        {
            // ToArray takes a snapshot first, so the array copy sees a fixed length even if the
            // list grows afterwards.
            productGroups.ToArray().CopyTo(array, index);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is synchronized.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is synchronized; otherwise, <c>false</c>.
    /// </value>
    public bool IsSynchronized
    {
        get { return false; }
    }

    /// <summary>
    /// Gets the sync root.
    /// </summary>
    /// <value>The sync root.</value>
    public object SyncRoot
    {
        get
        {
            // The lock is released as soon as the getter returns, so it gives no protection to the
            // caller; the returned object is this collection.
            lock (this)
            {
                return this;
            }
        }
    }

    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>
    /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
    /// </returns>
    public System.Collections.IEnumerator GetEnumerator()
    {
        lock (this)
        {
            // The lock covers only creating the enumerator; iterating later is not locked, and an
            // Add during iteration makes the list enumerator throw.
            return productGroups.GetEnumerator();
        }
    }

    /// <summary>
    /// Adds an <see cref="T:ShoppingItem"/> to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </summary>
    /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
    /// <exception cref="T:System.NotSupportedException">
    /// The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
    /// </exception>
    public void Add(ShoppingItem item)
    {
        // Saves to the repository before adding to the list, so if the save throws, the list is
        // left unchanged.
        ShoppingListRepository.SaveCategory(item);
        productGroups.Add(item);
    }

    /// <summary>
    /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </summary>
    /// <exception cref="T:System.NotSupportedException">
    /// The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
    /// </exception>
    public void Clear()
    {
        // Clear always throws even though IsReadOnly reports false; callers cannot rely on
        // IsReadOnly to know which operations work.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
    /// </summary>
    /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
    public void CopyTo(ShoppingItem[] array, int arrayIndex)
    {
        lock (((ICollection)productGroups).SyncRoot)
        {
            productGroups.CopyTo(array, arrayIndex);
        }
    }

    /// <summary>
    /// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </summary>
    /// <value></value>
    /// <returns>
    /// The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </returns>
    public int Count
    {
        get { return productGroups.Count; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is read only.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsReadOnly
    {
        get { return false; }
    }

    /// <summary>
    /// Determines whether the collection contains the specified item.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns><c>true</c> if the item is in the collection; otherwise, <c>false</c>.</returns>
    public bool Contains(ShoppingItem item)
    {
        return productGroups.Contains(item);
    }

    /// <summary>
    /// Deletes the specified item, and with it its products, from the repository and the list.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns><c>true</c> if the item was in the list; otherwise, <c>false</c>.</returns>
    public bool Remove(ShoppingItem item)
    {
        ShoppingListRepository.DeleteCategory(item.GetId());
        return productGroups.Remove(item);
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
    /// </returns>
    IEnumerator<ShoppingItem> IEnumerable<ShoppingItem>.GetEnumerator()
    {
        // The generic enumerator takes no lock, unlike the non-generic one.
        return productGroups.GetEnumerator();
    }
    #endregion
}
