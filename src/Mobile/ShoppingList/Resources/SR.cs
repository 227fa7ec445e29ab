namespace Mobile.ShoppingList.Resources
{
    /// <summary>
    /// Messages of the validation exceptions.
    /// </summary>
    internal static class SR
    {
        /// <summary>{0} is the parameter's name.</summary>
        internal const string StringNullOrEmptyExceptionMessage = "Parameter {0} must not be null or empty.";

        /// <summary>{0} is the parameter's name, {1} the largest length allowed.</summary>
        internal const string MaximumLengthExceptionMessage = "Parameter {0} must not be longer than {1} characters.";
    }
}
