using Mobile.ShoppingList.Aspects.Validation;

[assembly: ParameterValidation]        // Specifies that all arguments will be validated
