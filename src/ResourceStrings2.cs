using System.Diagnostics;
using System.Resources;
using System.Globalization;

/// <summary>
/// Each GetResourceStringNN returns the string for a fixed key; the number alone does not say
/// which, so check the key before reuse.
/// </summary>
[DebuggerNonUserCode()]
internal sealed class ResourceStrings2
{
    
    /// <summary>
    /// Created lazily on first use and kept for the process lifetime.
    /// </summary>
    private static ResourceManager resourceMan;
    
    /// <summary>
    /// Null until SetResourceCulture is called; a null culture lets ResourceManager use the current
    /// UI culture.
    /// </summary>
    private static CultureInfo resourceCulture;

    internal ResourceStrings2()
    {
    }
    
    internal static ResourceManager GetResourceManager()
    {
        // Check and assignment are not locked; two threads arriving together may each build a
        // manager, and the last one is kept, which is harmless.
        if ((resourceMan == null))
        {
            // The base name must match the embedded resource's namespace and file name, or every
            // lookup fails.
            resourceMan = new ResourceManager("Mobile.ShoppingList.Resources.Resources", typeof(ResourceStrings2).Assembly);
        }
        return resourceMan;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Affects every later lookup, including strings already used by open forms only when they are
    /// read again.
    /// </summary>
    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }
    
    internal static string GetResourceString01()
    {
        // GetString returns null for a key that is missing, and AppendFormat with a null format
        // throws.
        return GetResourceManager().GetString("DebugLogAttribute_ExceptionMessage", resourceCulture);
    }
    
    internal static string GetResourceString02()
    {
        return GetResourceManager().GetString("DebugLogAttribute_ExceptionType", resourceCulture);
    }
    
    internal static string GetResourceString03()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnEntry", resourceCulture);
    }
    
    internal static string GetResourceString04()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnException", resourceCulture);
    }
    
    internal static string GetResourceString05()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnExit", resourceCulture);
    }
    
    internal static string GetResourceString06()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnSuccess", resourceCulture);
    }
    
    internal static string GetResourceString07()
    {
        return GetResourceManager().GetString("DebugLogAttribute_Parameter", resourceCulture);
    }
    
    internal static string GetResourceString08()
    {
        return GetResourceManager().GetString("DebugLogAttribute_Result", resourceCulture);
    }
    
    internal static string GetResourceString09()
    {
        return GetResourceManager().GetString("DebugLogAttribute_StackTrace", resourceCulture);
    }
    
    internal static string GetResourceString10()
    {
        return GetResourceManager().GetString("UIException_CatastrophicError", resourceCulture);
    }

    internal static string GetResourceString11()
    {
        return GetResourceManager().GetString("UIAdding_ShoppingListDuplicated", resourceCulture);
    }

    internal static string GetResourceString12()
    {
        return GetResourceManager().GetString("UIAdding_ShoppingListName", resourceCulture);
    }

    internal static string GetResourceString13()
    {
        return GetResourceManager().GetString("UIAdding_Title", resourceCulture);
    }

    internal static string GetResourceString14()
    {
        return GetResourceManager().GetString("UIProducts_Add", resourceCulture);
    }

    internal static string GetResourceString15()
    {
        return GetResourceManager().GetString("UIProducts_Mon", resourceCulture);
    }

    internal static string GetResourceString16()
    {
        return GetResourceManager().GetString("UIProducts_MonAcutal", resourceCulture);
    }

    internal static string GetResourceString17()
    {
        return GetResourceManager().GetString("UIProducts_MonTo", resourceCulture);
    }

    internal static string GetResourceString18()
    {
        return GetResourceManager().GetString("UIProducts_PriceInTheList", resourceCulture);
    }

    internal static string GetResourceString19()
    {
        return GetResourceManager().GetString("UIProducts_Remove", resourceCulture);
    }

    internal static string GetResourceString20()
    {
        return GetResourceManager().GetString("UIProducts_ShoppingListEmpty", resourceCulture);
    }

    internal static string GetResourceString21()
    {
        return GetResourceManager().GetString("UIProducts_StatisticsMsgTxt", resourceCulture);
    }

    internal static string GetResourceString22()
    {
        return GetResourceManager().GetString("UIProducts_StatisticsTitle", resourceCulture);
    }

    internal static string GetResourceString23()
    {
        return GetResourceManager().GetString("UIProducts_Title", resourceCulture);
    }

    internal static string GetResourceString24()
    {
        return GetResourceManager().GetString("UIShopping_Add", resourceCulture);
    }

    internal static string GetResourceString25()
    {
        return GetResourceManager().GetString("UIShopping_MsgDelShopping", resourceCulture);
    }

    internal static string GetResourceString26()
    {
        return GetResourceManager().GetString("UIShopping_Remove", resourceCulture);
    }

    internal static string GetResourceString27()
    {
        return GetResourceManager().GetString("UIShopping_ShoppingListEmpty", resourceCulture);
    }

    internal static string GetResourceString28()
    {
        return GetResourceManager().GetString("UIShopping_Title", resourceCulture);
    }

    internal static string GetResourceString29()
    {
        return GetResourceManager().GetString("UIShopping_View", resourceCulture);
    }

    internal static string GetResourceString30()
    {
        return GetResourceManager().GetString("ResourceString30", resourceCulture);
    }
}
