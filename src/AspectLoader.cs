/*
 * Declares a class no outside code can instantiate, marked ParameterValidation.
 */
using Mobile.ShoppingList.Aspects.Validation;

[ParameterValidation]
public sealed class AspectLoader
{
	private AspectLoader()
	{
	}
}
