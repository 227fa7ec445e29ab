/*
 * Looks up VGA image resource names in this assembly's VgaResources resource table, using the same
 * keys as ResourceStrings. One ResourceManager is created lazily and shared by all getters,
 * together with one shared culture. With the culture left null, lookups use the current UI
 * culture.
 */
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class VgaResources
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal VgaResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceManager, null))
        {
            // Created on the first call only; later calls return the same instance.
            resourceManager = new ResourceManager("MobileShoppingList.Properties.VgaResources", typeof(VgaResources).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        // Affects every later lookup by every getter in this class, because the culture is held in
        // a static field.
        resourceCulture = culture;
    }

    internal static string GetAddImageName()
    {
        return GetResourceManager().GetString("AddImage", resourceCulture);
    }

    internal static string GetLogoVgaImageName()
    {
        // Reads the same "HomeImage" key as ResourceStrings.GetLogoImageName, but from the VGA
        // table, so AboutForm can choose the table by screen type.
        return GetResourceManager().GetString("HomeImage", resourceCulture);
    }

    internal static string GetCollapsedImageName()
    {
        return GetResourceManager().GetString("CollapsedImage", resourceCulture);
    }

    internal static string GetImportImageName()
    {
        return GetResourceManager().GetString("ImportImage", resourceCulture);
    }

    internal static string GetExpandedImageName()
    {
        return GetResourceManager().GetString("ExpandedImage", resourceCulture);
    }
}
