using System.IO;
using Xunit;

// The tests share the program's database file beside its assembly, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh database, created as the program creates it on its first start.
/// </summary>
internal static class Database
{
    internal static void Fresh()
    {
        File.Delete(MetadataCache.GetConnectionString().Substring("Data Source=".Length));
        Program.CreateDatabase();
    }

    /// <summary>A stored product group holding one stored product of the given name.</summary>
    internal static ImportedItem Product(ItemCollection groups, string groupName, string productName)
    {
        var group = new ShoppingItem(groupName);
        groups.Add(group);
        var product = new ImportedItem(group);
        product.SetName(productName);
        group.GetItems().Add(product);
        return product;
    }
}
