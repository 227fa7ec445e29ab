/*
 * An attribute that stores four validation settings and can be applied several times to
 * assemblies, types, methods, properties, fields, events, parameters and delegates, but is not
 * inherited by derived classes. Each setting has a setter, and only the message can be read back.
 */
using System;
using System.Runtime.InteropServices;
using Mobile.ShoppingList.Aspects.Validation;

[ComVisible(true)]
[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
[ParameterValidation]
internal sealed class ValidationSettingsAttribute : Attribute
{
	private bool _enabled;
	private bool _strict;
	private string _message;
	private bool _required;

	/// <summary>
	/// Every flag starts true and the message starts as "default", so an instance with no setter
	/// calls has all three flags on.
	/// </summary>
	public ValidationSettingsAttribute()
	{
		_enabled = true;
		_strict = true;
		_message = "default";
		_required = true;
	}

	public void SetEnabled(bool enabled)
	{
		_enabled = enabled;
	}

	public void SetStrict(bool strict)
	{
		_strict = strict;
	}

	public string GetMessage()
	{
		return _message;
	}

	public void SetMessage(string message)
	{
		_message = message;
	}

	public void SetRequired(bool required)
	{
		_required = required;
	}
}
