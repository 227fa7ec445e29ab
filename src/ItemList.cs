/*
 * Keeps an in-memory list of ValidatedItem stores in step with ShoppingListRepository. The
 * constructor loads the stored items, Add saves a store and links its products, UpdateItem
 * rewrites a store and its links, and Remove deletes it, each before any in-memory change.
 * FeatureFlagAttribute is an assembly attribute holding a flag value and an enabled switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Mobile.ShoppingList.Aspects.Validation;

[ParameterValidation]
public sealed partial class ItemList : ICollection<ValidatedItem>, ICollection
{

    private List<ValidatedItem> items;

    public ItemList()
    {
        // Starts from whatever stores the repository returns at construction.
        items = new List<ValidatedItem>(ShoppingListRepository.GetStores());
    }

    public ValidatedItem this[int index]
    {
        get
        {
            return items[index];
        }
        set
        {
            // Only the in-memory entry changes; nothing is written to the repository.
            items[index] = value;
        }
    }

    public void UpdateItem(ValidatedItem item)
    {
        int i;
        ShoppingListRepository.UpdateStore(item);
        // Clearing first makes links match the current products exactly: links {A,B} with products
        // {B,C} end as {B,C}.
        ShoppingListRepository.ClearStoreProducts(item);
        for (i = 0; i < item.GetProducts().Count; i++) ShoppingListRepository.LinkProductToStore(item.GetId(), item.GetProducts().Items(i).Product.GetId());
    }

    public void CopyTo(System.Array array, int index)
    {
        // Goes through an array snapshot so the non-generic Array overload applies.
        items.ToArray().CopyTo(array, index);
    }

    public object SyncRoot
    {
        get
        {
            // The inner list's own sync root, so every caller locks the same object.
            return ((ICollection)items).SyncRoot;
        }
    }

    public IEnumerator GetEnumerator()
    {
        return items.GetEnumerator();
    }

    public void Add(ValidatedItem item)
    {
        int i;
        ShoppingListRepository.SaveStore(item);
        // The item is appended only after the save and every link succeed, so a throwing
        // repository call leaves the list unchanged.
        for (i = 0; i < item.GetProducts().Count; i++) ShoppingListRepository.LinkProductToStore(item.GetId(), item.GetProducts().Items(i).Product.GetId());
        items.Add(item);
    }

    public int Count
    {
        get
        {
            return items.Count;
        }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public bool IsSynchronized
    {
        get { return false; }
    }

    public bool Contains(ValidatedItem item)
    {
        return items.Contains(item);
    }

    public bool Remove(ValidatedItem item)
    {
        // Deleting the store also drops its product links.
        ShoppingListRepository.DeleteStore(item.GetId());
        // Returns false if the item was not held in memory, though the repository delete has
        // already run.
        return items.Remove(item);
    }

    public void Clear()
    {
        throw new NotSupportedException();
    }

    public void CopyTo(ValidatedItem[] array, int index)
    {
        items.CopyTo(array, index);
    }

    IEnumerator<ValidatedItem> IEnumerable<ValidatedItem>.GetEnumerator()
    {
        return items.GetEnumerator();
    }
}

[ComVisible(true),
AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
[ParameterValidation]
internal sealed class FeatureFlagAttribute : Attribute
{

    private bool flag;

    private bool enabled;

    public FeatureFlagAttribute(bool value)
    {
        flag = value;
        // Attributes start enabled; SetEnabled can change this while flag keeps the constructor
        // value.
        enabled = true;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }
}
