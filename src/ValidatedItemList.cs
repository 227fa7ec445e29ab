/*
 * Keeps an in-memory list of items for one product group in step with repository storage. The
 * constructor loads the group's products once; Add saves before appending, and Remove deletes by
 * id before dropping the item from the list. SetItem changes only the in-memory list, while
 * UpdateItem writes only to storage. Enumeration, counting and copying all read the in-memory
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mobile.ShoppingList.Aspects.Validation;

[ParameterValidation]
public sealed class ValidatedItemList : ICollection<ImportedItem>, ICollection
{
    /// <summary>
    /// Snapshot taken at construction; nothing here reloads it from the repository.
    /// </summary>
    List<ImportedItem> _items;
    public ValidatedItemList(ShoppingItem productGroup)
    {
        this._items = new List<ImportedItem>(ShoppingListRepository.GetProductsByCategory(productGroup));
    }

    public ImportedItem GetItem(int index)
    {
        return this._items[index];
    }

    public void SetItem(int index, ImportedItem value)
    {
        this._items[index] = value;
    }

    public void UpdateItem(ImportedItem item)
    {
        ShoppingListRepository.UpdateProduct(item);
    }

    public void Add(ImportedItem item)
    {
        // Saving comes first, so if SaveProduct throws, the item is not appended to the list.
        ShoppingListRepository.SaveProduct(item);

        this._items.Add(item);
    }
    public void CopyTo(System.Array array, int index)
    {
        // ToArray makes a typed copy so it can be copied into an untyped Array at the given
        // offset.
        this._items.ToArray().CopyTo(array, index);
    }
    public object SyncRoot
    {
        get
        {
            return ((ICollection)this._items).SyncRoot;
        }

    }

    public IEnumerator GetEnumerator()
    {
        return this._items.GetEnumerator();
    }

    public void Clear()
    {
        // The list cannot be cleared; products are deleted one at a time through Remove.
        throw new System.NotSupportedException();
    }

    public void CopyTo(ImportedItem[] array, int index)
    {
        this._items.CopyTo(array, index);
    }

    bool ICollection<ImportedItem>.Contains(ImportedItem item)
    {
        return this._items.Contains(item);
    }

    public bool Remove(ImportedItem item)
    {
        // The product is deleted from storage, which also drops its store links.
        ShoppingListRepository.DeleteProduct(item.GetId());
        // Returns false when the item is not in the in-memory list, although the delete above has
        // already run.
        return this._items.Remove(item);
    }

    public int Count
    {
        get
        {
            return this._items.Count;
        }
    }
    public bool IsReadOnly
    {
        get { return false; }
    }

    System.Collections.Generic.IEnumerator<ImportedItem> System.Collections.Generic.IEnumerable<ImportedItem>.GetEnumerator()
    {
        return this._items.GetEnumerator();
    }

    public bool IsSynchronized
    {
        get { return false; }
    }
}
