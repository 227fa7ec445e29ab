/// <summary>
/// Holder class that keeps a cached assembly.
/// </summary>
public sealed class AssemblyCache
{
	private static System.Reflection.Assembly cachedAssembly;

	/// <summary>
	/// The private constructor keeps the class from being instantiated, so it is used only through
	/// its static members.
	/// </summary>
	private AssemblyCache()
	{
	}

	private static System.Reflection.Assembly GetAssembly()
	{
		// The assembly is looked up on the first call and then reused.
		if (cachedAssembly == null)
		{
			cachedAssembly = typeof(AssemblyCache).Assembly;
		}
		return cachedAssembly;
	}

	private static T GetAttribute<T>() where T : System.Attribute
	{
		// GetCustomAttribute returns null when the assembly lacks the attribute, and the getters
		// below read its property directly.
		return (T)System.Attribute.GetCustomAttribute(GetAssembly(), typeof(T));
	}

	public static string GetProductName()
	{
		return GetAttribute<System.Reflection.AssemblyProductAttribute>().Product;
	}

	public static System.Version GetVersion()
	{
		// The version comes from the assembly name, not from an attribute.
		return GetAssembly().GetName().Version;
	}

	public static string GetCopyright()
	{
		return GetAttribute<System.Reflection.AssemblyCopyrightAttribute>().Copyright;
	}

	public static string GetCompany()
	{
		return GetAttribute<System.Reflection.AssemblyCompanyAttribute>().Company;
	}
}
