/*
 * Parameter validation attribute that lets any non-null value pass and otherwise throws
 * ArgumentNullException, naming the parameter in both the exception and its message.
 */
using System;
using System.Globalization;
using Mobile.ShoppingList.Aspects.Validation;

[AttributeUsage(AttributeTargets.Parameter)]
public sealed class NotNullAttribute : ValidationAttribute
{
    public NotNullAttribute()
    {
    }

    public override void Validate(string parameterName, object value)
    {
        if (value != null)
        {
            return;
        }
        string message = String.Format(CultureInfo.InvariantCulture, "Parameter {0} must not be null.", parameterName);
        throw new ArgumentNullException(parameterName, message);
    }
}
