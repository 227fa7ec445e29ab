using System;
using System.Globalization;
using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
/// Represents validation of a string in input.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class NotEmptyAttribute : ValidationAttribute
{
    /// <summary>
    /// Validates string
    /// </summary>
    /// <param name="parameterName">Name of parameter.</param>
    /// <param name="value">Value of parameter.</param>
    public override void Validate(string parameterName, object value)
    {
        // A non-string value makes this cast throw InvalidCastException rather than
        // ArgumentException.
        string valueText = (string)value;

        // Both null and "" fail this check. Text of only whitespace passes.
        if (!string.IsNullOrEmpty(valueText))
        {
            return;
        }

        string message = string.Format(CultureInfo.InvariantCulture, Mobile.ShoppingList.Resources.SR.StringNullOrEmptyExceptionMessage, parameterName);
        throw new ArgumentException(message, parameterName);
    }
}
