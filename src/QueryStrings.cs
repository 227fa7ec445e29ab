using System.Diagnostics;
using System.Resources;

/// <summary>
/// The SQL of ShoppingListRepository; each GetResourceStringNN returns the statement stored under
/// QueryNN. Values are always bound as parameters.
/// </summary>
[DebuggerNonUserCode()]
internal sealed class QueryStrings
{
    private static ResourceManager resourceMan;

    internal QueryStrings()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if ((resourceMan == null))
        {
            ResourceManager temp = new ResourceManager("Mobile.ShoppingList.Resources.QueryStrings", typeof(QueryStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static string GetResourceString01()
    {
        return GetResourceManager().GetString("Query01");
    }

    internal static string GetResourceString02()
    {
        return GetResourceManager().GetString("Query02");
    }

    internal static string GetResourceString03()
    {
        return GetResourceManager().GetString("Query03");
    }

    internal static string GetResourceString04()
    {
        return GetResourceManager().GetString("Query04");
    }

    internal static string GetResourceString05()
    {
        return GetResourceManager().GetString("Query05");
    }

    internal static string GetResourceString06()
    {
        return GetResourceManager().GetString("Query06");
    }

    internal static string GetResourceString07()
    {
        return GetResourceManager().GetString("Query07");
    }

    internal static string GetResourceString08()
    {
        return GetResourceManager().GetString("Query08");
    }

    internal static string GetResourceString09()
    {
        return GetResourceManager().GetString("Query09");
    }

    internal static string GetResourceString10()
    {
        return GetResourceManager().GetString("Query10");
    }

    internal static string GetResourceString11()
    {
        return GetResourceManager().GetString("Query11");
    }

    internal static string GetResourceString12()
    {
        return GetResourceManager().GetString("Query12");
    }

    internal static string GetResourceString13()
    {
        return GetResourceManager().GetString("Query13");
    }

    internal static string GetResourceString14()
    {
        return GetResourceManager().GetString("Query14");
    }

    internal static string GetResourceString15()
    {
        return GetResourceManager().GetString("Query15");
    }

    internal static string GetResourceString16()
    {
        return GetResourceManager().GetString("Query16");
    }

    internal static string GetResourceString17()
    {
        return GetResourceManager().GetString("Query17");
    }

    internal static string GetResourceString18()
    {
        return GetResourceManager().GetString("Query18");
    }

    internal static string GetResourceString19()
    {
        return GetResourceManager().GetString("Query19");
    }

    internal static string GetResourceString20()
    {
        return GetResourceManager().GetString("Query20");
    }

    internal static string GetResourceString22()
    {
        return GetResourceManager().GetString("Query22");
    }

    internal static string GetResourceString23()
    {
        return GetResourceManager().GetString("Query23");
    }

    internal static string GetResourceString24()
    {
        return GetResourceManager().GetString("Query24");
    }

    internal static string GetResourceString25()
    {
        return GetResourceManager().GetString("Query25");
    }

    internal static string GetResourceString26()
    {
        return GetResourceManager().GetString("Query26");
    }

    internal static string GetResourceString27()
    {
        return GetResourceManager().GetString("Query27");
    }

    internal static string GetResourceString28()
    {
        return GetResourceManager().GetString("Query28");
    }

    internal static string GetResourceString29()
    {
        return GetResourceManager().GetString("Query29");
    }

    internal static string GetResourceString30()
    {
        return GetResourceManager().GetString("Query30");
    }
}
