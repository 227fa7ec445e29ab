/*
 * Looks up SQL statements by key in an embedded resource table, with one static getter per
 * statement. Every getter passes its own key to a single ResourceManager that is created on first
 * use and then shared. The statement text lives in the resource, so changing a query means editing
 * that resource, and each getter's key has to match an entry there.
 */
using System.Diagnostics;
using System.Resources;

/// <summary>
/// The SQL of ShoppingListRepository: GetX returns the statement stored under X. Values are always
/// bound as parameters.
/// </summary>
[DebuggerNonUserCode()]
internal sealed class QueryStrings
{
    /// <summary>
    /// Null until the first getter runs.
    /// </summary>
    private static ResourceManager resourceMan;

    /// <summary>
    /// Every member is static, so an instance has no use.
    /// </summary>
    internal QueryStrings()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // Only the first call creates the manager; later calls reuse it, along with the resource
        // sets it has already loaded.
        if (resourceMan == null)
        {
            // The base name has to match the name of the embedded resource in the assembly;
            // otherwise the first lookup throws MissingManifestResourceException.
            resourceMan = new ResourceManager("Mobile.ShoppingList.Resources.QueryStrings", typeof(QueryStrings).Assembly);
        }
        return resourceMan;
    }

    /// <summary>
    /// Every getter follows this pattern, and its key is its name without the Get prefix:
    /// GetDeleteAllEntries reads DeleteAllEntries.
    /// </summary>
    internal static string GetDeleteAllEntries()
    {
        // With no culture given, GetString looks in the resources for the current UI culture and
        // falls back to the neutral ones, so a culture-specific resource file would replace a
        // statement for that culture.
        return GetResourceManager().GetString("DeleteAllEntries");
    }

    internal static string GetDeletePurchasedEntries()
    {
        return GetResourceManager().GetString("DeletePurchasedEntries");
    }

    internal static string GetDeleteProduct()
    {
        return GetResourceManager().GetString("DeleteProduct");
    }

    internal static string GetDeleteProductGroup()
    {
        return GetResourceManager().GetString("DeleteProductGroup");
    }

    internal static string GetDeleteShop()
    {
        return GetResourceManager().GetString("DeleteShop");
    }

    internal static string GetDeleteEntry()
    {
        return GetResourceManager().GetString("DeleteEntry");
    }

    internal static string GetUnlinkProductFromShop()
    {
        return GetResourceManager().GetString("UnlinkProductFromShop");
    }

    internal static string GetUnlinkShopProducts()
    {
        return GetResourceManager().GetString("UnlinkShopProducts");
    }

    internal static string GetInsertSetting()
    {
        return GetResourceManager().GetString("InsertSetting");
    }

    internal static string GetInsertProduct()
    {
        return GetResourceManager().GetString("InsertProduct");
    }

    internal static string GetInsertProductGroup()
    {
        return GetResourceManager().GetString("InsertProductGroup");
    }

    internal static string GetInsertShop()
    {
        return GetResourceManager().GetString("InsertShop");
    }

    internal static string GetInsertEntry()
    {
        return GetResourceManager().GetString("InsertEntry");
    }

    internal static string GetLinkProductToShop()
    {
        return GetResourceManager().GetString("LinkProductToShop");
    }

    /// <summary>
    /// Like the other getters, this returns null rather than throwing when the resource holds no
    /// such key.
    /// </summary>
    internal static string GetLastInsertId()
    {
        return GetResourceManager().GetString("LastInsertId");
    }

    internal static string GetShopProducts()
    {
        return GetResourceManager().GetString("ShopProducts");
    }

    internal static string GetProductGroupProducts()
    {
        return GetResourceManager().GetString("ProductGroupProducts");
    }

    internal static string GetProductGroupName()
    {
        return GetResourceManager().GetString("ProductGroupName");
    }

    internal static string GetProductGroups()
    {
        return GetResourceManager().GetString("ProductGroups");
    }

    internal static string GetSettings()
    {
        return GetResourceManager().GetString("Settings");
    }

    internal static string GetEntries()
    {
        return GetResourceManager().GetString("Entries");
    }

    internal static string GetEntriesWithProductGroup()
    {
        return GetResourceManager().GetString("EntriesWithProductGroup");
    }

    internal static string GetEntriesWithShop()
    {
        return GetResourceManager().GetString("EntriesWithShop");
    }

    internal static string GetShops()
    {
        return GetResourceManager().GetString("Shops");
    }

    internal static string GetUpdateProduct()
    {
        return GetResourceManager().GetString("UpdateProduct");
    }

    internal static string GetUpdateProductGroup()
    {
        return GetResourceManager().GetString("UpdateProductGroup");
    }

    internal static string GetUpdateSetting()
    {
        return GetResourceManager().GetString("UpdateSetting");
    }

    internal static string GetUpdateShop()
    {
        return GetResourceManager().GetString("UpdateShop");
    }

    internal static string GetUpdateEntry()
    {
        return GetResourceManager().GetString("UpdateEntry");
    }
}
