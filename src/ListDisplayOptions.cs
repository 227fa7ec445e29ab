/*
 * Holds three list display choices (checked-item visibility, sort order and grouping), each backed
 * by a named setting in the repository store. The constructor loads each choice from its stored
 * name string and writes the default back for any key that is missing. Each setter writes the new
 * value's name to the store before updating the cached field. Getters only read the field and
 * never touch the store.
 */
using System;
using Mobile.ShoppingList;
using Mobile.ShoppingList.Aspects.Validation;
using Mobile.ShoppingList.Windows.Forms;

public sealed class ListDisplayOptions
{
	private CheckedItemsOption _checkedItemsOption;
	private SortingOption _sortingOption;
	private GroupingOption _groupingOption;

	/// <summary>
	/// Defaults are assigned first so that any key absent from the store gets that default both in
	/// memory and in storage. For example, if only the sorting key is stored, the checked-items and
	/// grouping defaults are saved.
	/// </summary>
	public ListDisplayOptions()
	{
		_checkedItemsOption = CheckedItemsOption.ShowAll;
		_sortingOption = SortingOption.OrderByItemName;
		_groupingOption = GroupingOption.NoGrouping;

		// The settings are fetched once, so the saves below do not change the key checks that
		// follow.
		var appSettings = ShoppingListRepository.GetSettings();

		if (appSettings.ContainsKey(Constants.CHECKED_ITEMS_OPTION))
		{
			// Enum.Parse accepts the stored member name or a numeric string and throws
			// ArgumentException for anything else, which makes construction fail.
			_checkedItemsOption = (CheckedItemsOption) Enum.Parse(typeof (CheckedItemsOption), appSettings[Constants.CHECKED_ITEMS_OPTION]);
		}
		else
		{
			ShoppingListRepository.SaveSetting(Constants.CHECKED_ITEMS_OPTION, _checkedItemsOption.ToString());
		}

		if (appSettings.ContainsKey(Constants.SORTING_OPTION))
		{
			_sortingOption = (SortingOption)Enum.Parse(typeof(SortingOption), appSettings[Constants.SORTING_OPTION]);
		}
		else
		{
			ShoppingListRepository.SaveSetting(Constants.SORTING_OPTION, _sortingOption.ToString());
		}

		if (appSettings.ContainsKey(Constants.GROUPING_OPTION))
		{
			_groupingOption = (GroupingOption) Enum.Parse(typeof (GroupingOption), appSettings[Constants.GROUPING_OPTION]);
		}
		else
		{
			ShoppingListRepository.SaveSetting(Constants.GROUPING_OPTION, _groupingOption.ToString());
		}
	}

	[ParameterValidation("Value", ValidationTarget.Set, Mode = ValidationMode.NotEqual, NotEqualTo = default(int), 
	Message = "Property '{PropertyName}' has been assigned a default value. The operation was cancelled.",
	MessageTarget = ValidationMessageTarget.Log)]
	public CheckedItemsOption CheckedItems
	{
		get { return _checkedItemsOption; }
		set
		{
			// The store is written before the field, so if this call throws, the in-memory value
			// keeps its previous setting.
			ShoppingListRepository.UpdateSetting(Constants.CHECKED_ITEMS_OPTION, value.ToString());
			_checkedItemsOption = value;
		}
	}

	[ParameterValidation("Value", ValidationTarget.Set, Mode = ValidationMode.NotEqual, NotEqualTo = default(int), 
	Message = "Property '{PropertyName}' has been assigned a default value. The operation was cancelled.",
	MessageTarget = ValidationMessageTarget.Log)]
	public SortingOption Sorting
	{
		get { return _sortingOption; }
		set
		{
			// Uses the same persist-then-assign order as CheckedItems.
			ShoppingListRepository.UpdateSetting(Constants.SORTING_OPTION, value.ToString());
			_sortingOption = value;
		}
	}

	[ParameterValidation("Value", ValidationTarget.Set, Mode = ValidationMode.NotEqual, NotEqualTo = default(int), 
	Message = "Property '{PropertyName}' has been assigned a default value. The operation was cancelled.",
	MessageTarget = ValidationMessageTarget.Log)]
	public GroupingOption Grouping
	{
		get { return _groupingOption; }
		set
		{
			// Uses the same persist-then-assign order as CheckedItems.
			ShoppingListRepository.UpdateSetting(Constants.GROUPING_OPTION, value.ToString());
			_groupingOption = value;
		}
	}
}
