/*
 * Reads localized strings from the resource set "Mobile.ShoppingList.Resources.Resources" in this
 * assembly, through one lazily created ResourceManager shared by every getter. Each getter passes
 * the stored resource culture, so a culture set with SetResourceCulture affects all later lookups.
 * While that culture is null, lookups use the current UI culture. The strings feed the logging
 * aspects and the forms, such as the form title and the products button text.
 */
using System.Diagnostics;
using System.Resources;
using System.Globalization;

/// <summary>
/// Each getter returns the string stored under the key its name gives.
/// </summary>
[DebuggerNonUserCode()]
internal sealed class ResourceStrings2
{
    
    /// <summary>
    /// Created on first use by GetResourceManager and reused afterwards.
    /// </summary>
    private static ResourceManager resourceMan;
    
    /// <summary>
    /// Null until SetResourceCulture is called; a null culture makes GetString fall back to the
    /// thread's current UI culture.
    /// </summary>
    private static CultureInfo resourceCulture;

    /// <summary>
    /// Every member is static, so no instance is needed to read a string.
    /// </summary>
    internal ResourceStrings2()
    {
    }
    
    /// <summary>
    /// Callers can also use this manager directly for keys that have no getter of their own.
    /// </summary>
    internal static ResourceManager GetResourceManager()
    {
        if (resourceMan == null)
        {
            resourceMan = new ResourceManager("Mobile.ShoppingList.Resources.Resources", typeof(ResourceStrings2).Assembly);
        }
        return resourceMan;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Takes effect for every getter on its next call, since none of them caches its result;
    /// passing null restores the current-UI-culture lookup.
    /// </summary>
    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }
    
    /// <summary>
    /// A getter returns null when no resource set reachable for the culture holds its key. The
    /// logging aspects pass each result straight to AppendFormat or Trace as a format string.
    /// </summary>
    internal static string GetDebugLogExceptionMessage()
    {
        return GetResourceManager().GetString("DebugLogAttribute_ExceptionMessage", resourceCulture);
    }
    
    internal static string GetDebugLogExceptionType()
    {
        return GetResourceManager().GetString("DebugLogAttribute_ExceptionType", resourceCulture);
    }
    
    internal static string GetDebugLogOnEntry()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnEntry", resourceCulture);
    }
    
    internal static string GetDebugLogOnException()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnException", resourceCulture);
    }
    
    internal static string GetDebugLogOnExit()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnExit", resourceCulture);
    }
    
    internal static string GetDebugLogOnSuccess()
    {
        return GetResourceManager().GetString("DebugLogAttribute_OnSuccess", resourceCulture);
    }
    
    /// <summary>
    /// Formatted with two values: the parameter's name and its value text, which is "(null)" for a
    /// null argument.
    /// </summary>
    internal static string GetDebugLogParameter()
    {
        return GetResourceManager().GetString("DebugLogAttribute_Parameter", resourceCulture);
    }
    
    internal static string GetDebugLogResult()
    {
        return GetResourceManager().GetString("DebugLogAttribute_Result", resourceCulture);
    }
    
    internal static string GetDebugLogStackTrace()
    {
        return GetResourceManager().GetString("DebugLogAttribute_StackTrace", resourceCulture);
    }
    
    internal static string GetUIExceptionCatastrophicError()
    {
        return GetResourceManager().GetString("UIException_CatastrophicError", resourceCulture);
    }

    internal static string GetUIAddingShoppingListDuplicated()
    {
        return GetResourceManager().GetString("UIAdding_ShoppingListDuplicated", resourceCulture);
    }

    /// <summary>
    /// Used as a format string with the product count as its only argument, so a count of 3 is
    /// inserted into the products button text with the invariant culture.
    /// </summary>
    internal static string GetUIAddingShoppingListName()
    {
        return GetResourceManager().GetString("UIAdding_ShoppingListName", resourceCulture);
    }

    /// <summary>
    /// Supplies the title that the shop editing form sets on itself during initialization.
    /// </summary>
    internal static string GetUIAddingTitle()
    {
        return GetResourceManager().GetString("UIAdding_Title", resourceCulture);
    }

    internal static string GetUIProductsAdd()
    {
        return GetResourceManager().GetString("UIProducts_Add", resourceCulture);
    }

    internal static string GetUIProductsMon()
    {
        return GetResourceManager().GetString("UIProducts_Mon", resourceCulture);
    }

    internal static string GetUIProductsMonAcutal()
    {
        return GetResourceManager().GetString("UIProducts_MonAcutal", resourceCulture);
    }

    internal static string GetUIProductsMonTo()
    {
        return GetResourceManager().GetString("UIProducts_MonTo", resourceCulture);
    }

    internal static string GetUIProductsPriceInTheList()
    {
        return GetResourceManager().GetString("UIProducts_PriceInTheList", resourceCulture);
    }

    internal static string GetUIProductsRemove()
    {
        return GetResourceManager().GetString("UIProducts_Remove", resourceCulture);
    }

    internal static string GetUIProductsShoppingListEmpty()
    {
        return GetResourceManager().GetString("UIProducts_ShoppingListEmpty", resourceCulture);
    }

    internal static string GetUIProductsStatisticsMsgTxt()
    {
        return GetResourceManager().GetString("UIProducts_StatisticsMsgTxt", resourceCulture);
    }

    internal static string GetUIProductsStatisticsTitle()
    {
        return GetResourceManager().GetString("UIProducts_StatisticsTitle", resourceCulture);
    }

    internal static string GetUIProductsTitle()
    {
        return GetResourceManager().GetString("UIProducts_Title", resourceCulture);
    }

    internal static string GetUIShoppingAdd()
    {
        return GetResourceManager().GetString("UIShopping_Add", resourceCulture);
    }

    internal static string GetUIShoppingMsgDelShopping()
    {
        return GetResourceManager().GetString("UIShopping_MsgDelShopping", resourceCulture);
    }

    internal static string GetUIShoppingRemove()
    {
        return GetResourceManager().GetString("UIShopping_Remove", resourceCulture);
    }

    internal static string GetUIShoppingShoppingListEmpty()
    {
        return GetResourceManager().GetString("UIShopping_ShoppingListEmpty", resourceCulture);
    }

    internal static string GetUIShoppingTitle()
    {
        return GetResourceManager().GetString("UIShopping_Title", resourceCulture);
    }

    internal static string GetUIShoppingView()
    {
        return GetResourceManager().GetString("UIShopping_View", resourceCulture);
    }

    /// <summary>
    /// Its key matches its own name, unlike the prefixed keys the other getters read.
    /// </summary>
    internal static string GetResourceString30()
    {
        return GetResourceManager().GetString("ResourceString30", resourceCulture);
    }
}
