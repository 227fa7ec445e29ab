/// <summary>
/// Holder class that keeps a cached text value.
/// </summary>
public sealed class MetadataCache
{
	/// <summary>
	/// Static, so one value is shared across the whole application domain.
	/// </summary>
	private static string connectionString;

	private MetadataCache()
	{
	}

	/// <summary>
	/// The connection string of the database file that lies beside the program's assembly.
	/// </summary>
	public static string GetConnectionString()
	{
		if (connectionString == null)
		{
			connectionString = "Data Source=" + System.IO.Path.Combine(
				System.IO.Path.GetDirectoryName(typeof(MetadataCache).Assembly.Location), "MobileShoppingList.sdf");
		}
		return connectionString;
	}
}
