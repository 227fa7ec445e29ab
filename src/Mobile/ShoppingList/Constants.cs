namespace Mobile.ShoppingList
{
    /// <summary>
    /// Keys of the settings stored in the database.
    /// </summary>
    public static class Constants
    {
        public const string CHECKED_ITEMS_OPTION = "CheckedItemsOption";
        public const string SORTING_OPTION = "SortingOption";
        public const string GROUPING_OPTION = "GroupingOption";
    }
}
