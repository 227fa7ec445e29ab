/// <summary>
/// Holder class that keeps a cached text value.
/// </summary>
public sealed class MetadataCache
{
	/// <summary>
	/// Static, so one value is shared across the whole application domain.
	/// </summary>
	private static string cachedValue;

	private MetadataCache()
	{
	}
}
