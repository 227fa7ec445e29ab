using Mobile.ShoppingList.Aspects.Validation;

[assembly: ValidationAspect]        // Specifies that all arguments will be validated
