namespace Mobile.ShoppingList.Windows.Forms
{
    /// <summary>
    /// Checked items visibility options
    /// </summary>
    public enum CheckedItemsOption
    {
        /// <summary>
        /// Show all items
        /// </summary>
        ShowAll = 0,

        /// <summary>
        /// Show unchecked items only
        /// </summary>
        ShowUncheckItemsOnly = 1,
    }

    /// <summary>
    /// Sorting options
    /// </summary>
    public enum SortingOption
    {
        /// <summary>
        /// order by <see cref="ShopListItem.Name"/>
        /// </summary>
        OrderByItemName = 0,

        /// <summary>
        /// order by <see cref="ShopListItem.IsChecked"/> and <see cref="ShopListItem.Name"/>
        /// </summary>
        OrderByItemNameUncheckedFirst = 1,
    }

    /// <summary>
    /// Creates header categories for <see cref="ShoppingListView"/>
    /// </summary>
    public enum GroupingOption
    {
        /// <summary>
        /// Show all items in one group
        /// </summary>
        NoGrouping = 0,

        /// <summary>
        /// Group items by <see cref="ShopListItem.ProductGroup"/>
        /// </summary>
        GroupByProductGroup = 1,

        /// <summary>
        /// Group items by <see cref="ShopListItem.Shop"/>
        /// </summary>
        GroupByShop = 2,
    }
}
