/*
 * Tests for the rules the tasks rest on. These are parameter validation on constructors, methods
 * and property setters, options stored in the database, grouping of entries by product group or
 * shop, and the tracing and cursor aspects. Tests touching the database start from
 * `Database.Fresh`. Logging tests swap in an in-memory NLog target through `CaptureLog`, and run
 * one at a time under the assembly-wide setting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Mobile.ShoppingList.Aspects.Tracing;
using Mobile.ShoppingList.Aspects.UI;
using Mobile.ShoppingList.Aspects.Validation;
using Mobile.ShoppingList.Resources;
using Mobile.ShoppingList.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

/// <summary>
/// The rules the tasks rest on: validation, display options, grouping, and the aspects.
/// </summary>
public class RuleTests
{
    [Fact]
    public void ParametersAreValidatedNullThenEmptyThenLength()
    {
        // Checks run in order: a null name fails first, with the parameter's name.
        var nullName = Assert.Throws<ArgumentNullException>(() => new ShoppingItem2(null));
        Assert.Equal("name", nullName.ParamName);

        var emptyName = Assert.Throws<ArgumentException>(() => new ShoppingItem2(""));
        Assert.Equal("name", emptyName.ParamName);
        // The message starts with the resource text formatted with the parameter name.
        Assert.StartsWith(string.Format(SR.StringNullOrEmptyExceptionMessage, "name"), emptyName.Message);

        // 40 characters is the largest name accepted, and 41 is refused with the limit named in
        // the message.
        Assert.Equal(40, new ShoppingItem2(new string('a', 40)).GetName().Length);
        var longName = Assert.Throws<ArgumentException>(() => new ShoppingItem2(new string('a', 41)));
        Assert.StartsWith(string.Format(SR.MaximumLengthExceptionMessage, "name", 40), longName.Message);

        // Methods are covered as constructors are: the list refuses a null entry before storing it.
        Database.Fresh();
        var list = new ValidatedList(GroupingKind.NoGrouping);
        // `Add` refuses null with parameter "item", and a fresh list shows nothing was stored.
        Assert.Equal("item", Assert.Throws<ArgumentNullException>(() => list.Add(null)).ParamName);
        Assert.Empty(new ValidatedList(GroupingKind.NoGrouping));
    }

    public class Counter
    {
        /// <summary>
        /// Refuses 0 on set, with the message sent to the log. "{PropertyName}" becomes "Amount" in
        /// that message.
        /// </summary>
        [ParameterValidation("Value", ValidationTarget.Set, Mode = ValidationMode.NotEqual, NotEqualTo = 0,
            Message = "{PropertyName} refused", MessageTarget = ValidationMessageTarget.Log)]
        public int Amount { get; set; }
    }

    [Fact]
    public void NotEqualModeRefusesTheValueAndLogsIt()
    {
        var log = CaptureLog();
        var counter = new Counter();

        counter.Amount = 5;
        counter.Amount = 0;

        // The refused set throws nothing and leaves the previous value 5 in place.
        Assert.Equal(5, counter.Amount);
        // "Warn" is the level the layout writes before the message.
        Assert.Contains("Warn Amount refused", log.Logs);
    }

    [Fact]
    public void DisplayOptionsAreStoredOnFirstUseAndKept()
    {
        Database.Fresh();
        var options = new ListDisplayOptions();
        // The first options object stores three settings and starts with no grouping.
        Assert.Equal(3, ShoppingListRepository.GetSettings().Count);
        Assert.Equal(GroupingOption.NoGrouping, options.Grouping);

        options.CheckedItems = CheckedItemsOption.ShowUncheckItemsOnly;
        options.Sorting = SortingOption.OrderByItemNameUncheckedFirst;
        options.Grouping = GroupingOption.GroupByShop;

        var kept = new ListDisplayOptions();
        Assert.Equal(CheckedItemsOption.ShowUncheckItemsOnly, kept.CheckedItems);
        Assert.Equal(SortingOption.OrderByItemNameUncheckedFirst, kept.Sorting);
        Assert.Equal(GroupingOption.GroupByShop, kept.Grouping);
        // Still three settings: the setters overwrite the stored ones rather than adding more.
        Assert.Equal(3, ShoppingListRepository.GetSettings().Count);
    }

    [Fact]
    public void EntriesAreGroupedByProductGroupOrShopAndEntriesWithoutProductByNone()
    {
        Database.Fresh();
        var apple = Database.Product(new ItemCollection(), "Obst", "Apfel");
        // The shop "Markt" carries "Apfel", so grouping by shop finds it there.
        var shop = new ValidatedItem("Markt");
        shop.GetProducts().Add(new ItemPair(shop, apple));
        new ItemList().Add(shop);
        var list = new ValidatedList(GroupingKind.NoGrouping);
        var fromProduct = new ShoppingItem2("Apfel");
        fromProduct.SetProductId(apple.GetId());
        list.Add(fromProduct);
        list.Add(new ShoppingItem2("Brot"));

        // Each string is name, colon, group. An entry without a product gets an empty group name
        // under either grouping.
        Assert.Equal(new[] { "Apfel:Obst", "Brot:" }, Groups(GroupingKind.GroupedByProductGroup));
        Assert.Equal(new[] { "Apfel:Markt", "Brot:" }, Groups(GroupingKind.GroupedByShop));
    }

    /// <summary>
    /// Loads the stored entries afresh with the given grouping.
    /// </summary>
    private static string[] Groups(GroupingKind kind)
    {
        return new ValidatedList(kind).Cast<ShoppingItem2>().Select(i => i.GetName() + ":" + i.GetGroupName()).OrderBy(s => s).ToArray();
    }

    [Fact]
    public void SwapRefusesAnItemNotInTheList()
    {
        Database.Fresh();
        var list = new ValidatedList(GroupingKind.NoGrouping);
        var milk = new ShoppingItem2("Milch");
        list.Add(milk);

        // Swapping with an entry not in the list throws, and the first entry stays where it was.
        Assert.Throws<InvalidProgramException>(() => list.Swap(milk, new ShoppingItem2("Brot")));
        Assert.Same(milk, list.GetItem(0));
    }

    public class Traced
    {
        [DebugLog]
        public int Twice(int number) { return number * 2; }

        [TraceLog]
        public void Step() { }

        [ErrorLog]
        public void Fail() { throw new InvalidOperationException("broken"); }
    }

    [Fact]
    public void TracingAspectsWriteTheirLinesToTheProgramLog()
    {
        var log = CaptureLog();
        var traced = new Traced();

        // 21 doubled gives the 42 expected in the result line.
        traced.Twice(21);
        traced.Step();
        Assert.Throws<InvalidOperationException>(() => traced.Fail());

        var lines = string.Join("\n", log.Logs);
        // The nested class is named with "+", as reflection writes nested type names.
        Assert.Contains("Debug Entering RuleTests+Traced.Twice", lines);
        Assert.Contains("number = 21", lines);
        Assert.Contains("result = 42", lines);
        Assert.Contains("Trace Entering RuleTests+Traced.Step", lines);
        Assert.Contains("Trace Leaving RuleTests+Traced.Step", lines);
        Assert.Contains("Error Exception in RuleTests+Traced.Fail", lines);
        Assert.Contains("Message: broken", lines);
    }

    public class Handler
    {
        public Cursor During;

        [UIProcess]
        public void Click() { During = Cursor.Current; }
    }

    [Fact]
    public void UIProcessShowsTheWaitCursorDuringAHandler()
    {
        var handler = new Handler();
        handler.Click();
        // The wait cursor is on while the handler runs and back to default afterwards.
        Assert.Equal(Cursors.WaitCursor, handler.During);
        Assert.Equal(Cursors.Default, Cursor.Current);
    }

    /// <summary>
    /// Replaces the whole NLog configuration, so each capture starts empty and catches every level.
    /// </summary>
    private static MemoryTarget CaptureLog()
    {
        var target = new MemoryTarget { Layout = "${level} ${message}" };
        var config = new LoggingConfiguration();
        config.AddRuleForAllLevels(target);
        LogManager.Configuration = config;
        return target;
    }
}
