using System;
using System.Globalization;
using Mobile.ShoppingList.Aspects.Validation;

/// <summary>
/// Represents validation to check maximum length.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class MaxLengthAttribute : ValidationAttribute
{
    private readonly int maximumLength;

    /// <summary>
    /// Initializes a new instance of the MaxLengthAttribute class.
    /// </summary>
    /// <param name="maximumLength">Maximum length of string.</param>
    public MaxLengthAttribute(int maximumLength)
    {
        this.maximumLength = maximumLength;
    }

    /// <summary>
    /// Maximum length of string of parameter.
    /// </summary>
    /// <returns>Maximum length of string.</returns>
    public int GetMaxLength()
    {
        return this.maximumLength;
    }

    /// <summary>
    /// Validates maximum length of string
    /// </summary>
    /// <param name="parameterName">Name of parameter.</param>
    /// <param name="value">Value of parameter.</param>
    public override void Validate(string parameterName, object value)
    {
        // Non-string values are checked by their invariant-culture text, so 12345 counts as 5
        // characters. Null converts to empty text and passes.
        string valueAsText = Convert.ToString(value, CultureInfo.InvariantCulture);

        // The limit is inclusive: with a maximum of 10, ten characters pass and eleven fail. A
        // negative maximum rejects every value.
        if (valueAsText.Length <= this.maximumLength)
        {
            return;
        }

        // Argument 0 of the message is the parameter name and argument 1 is the limit.
        string message = string.Format(CultureInfo.InvariantCulture, Mobile.ShoppingList.Resources.SR.MaximumLengthExceptionMessage, parameterName, this.maximumLength);
        throw new ArgumentException(message, parameterName);
    }
}
