/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LocalizedStrings {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal LocalizedStrings() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            resourceMan = new global::System.Resources.ResourceManager("MobileShoppingList.LocalizedStrings", typeof(LocalizedStrings).Assembly);
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   Asks whether to remove a product group.
    /// </summary>
    internal static string GetRemoveProductGroupQuestion() {
        return GetResourceManager().GetString("RemoveProductGroupQuestion", resourceCulture);
    }
    
    /// <summary>
    ///   Asks whether to clear the list.
    /// </summary>
    internal static string GetClearListQuestion() {
        return GetResourceManager().GetString("ClearListQuestion", resourceCulture);
    }
    
    /// <summary>
    ///   Asks whether to remove the ticked entries.
    /// </summary>
    internal static string GetRemoveCheckedItemsQuestion() {
        return GetResourceManager().GetString("RemoveCheckedItemsQuestion", resourceCulture);
    }
    
    /// <summary>
    ///   The caption of those questions.
    /// </summary>
    internal static string GetQuestionCaption() {
        return GetResourceManager().GetString("QuestionCaption", resourceCulture);
    }
}
