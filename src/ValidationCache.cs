/// <summary>
/// Holder class that cannot be instantiated.
/// </summary>
public sealed class ValidationCache
{
	/// <summary>
	/// A private constructor keeps instances from being created outside the class.
	/// </summary>
	private ValidationCache()
	{
	}
}
