/*
 * Looks up image resource names in this assembly's ResourceStrings resource table. All getters
 * share one lazily created ResourceManager and one culture. The culture stays null until
 * SetCulture is called, and with null the lookups fall back to the current UI culture.
 */
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class ResourceStrings
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ResourceStrings()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // Created on the first call only; later calls return the same instance.
        if (object.ReferenceEquals(resourceManager, null))
        {
            resourceManager = new ResourceManager("MobileShoppingList.Properties.ResourceStrings", typeof(ResourceStrings).Assembly);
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

    internal static string GetLogoImageName()
    {
        // The logo name is stored under the "HomeImage" key.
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
