/// <summary>
/// Holder class that keeps a cached assembly.
/// </summary>
public sealed class AssemblyCache
{
	/// <summary>
	/// Static, so one assembly reference is shared across the whole application domain.
	/// </summary>
	private static System.Reflection.Assembly cachedAssembly;

	private AssemblyCache()
	{
	}
}
