using System;
using System.Linq;
using System.Reflection;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;

namespace Mobile.ShoppingList.Aspects.Validation
{
    /// <summary>
    /// Attribute method to validate each parameter by 
    /// a custom <see cref="ValidationAttribute"/>
    /// </summary>
    /// 
    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    [ProvideAspectRole("Validation")]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "Tracing")]
    public sealed class ParameterValidationAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Iterating and processing the Parameters with Custom attribute <see cref="ValidationAttribute"/>
        /// </summary>
        /// <param name="as">Method context</param>
        public override void OnEntry(MethodExecutionArgs @as)
        {
            // When no method info is available, no validation runs at all.
            if (@as.Method != null)
            {
                var parameters = @as.Method.GetParameters();

                // Arguments are matched to parameters by position, so index i must refer to the
                // same parameter in both arrays.
                for (var i = 0; i < parameters.Length; i++)
                {
                    // Only attributes declared on the parameter itself are read; inherit is false,
                    // so rules placed on an overridden base method's parameters are not applied.
                    var attributes = parameters[i].GetCustomAttributes(typeof(ValidationAttribute), false);

                    // Validators on one parameter run in ascending Order, so a null check with a
                    // lower Order can guard later rules. The first one that throws stops the rest
                    // and skips the method body.
                    attributes
                        .Cast<ValidationAttribute>()
                        .OrderBy(p => p.Order)
                        .ToList()
                        .ForEach(p => p.Validate(parameters[i].Name, @as.Arguments[i]));
                }
            }
        }
    }

   /// <summary>
   /// Custom attribute to define <see cref="ParameterValidationAttribute"/> rules. 
   /// At least we should define an <see cref="ValidationAttribute"/> inheriting class with a
   /// <see cref="ValidationAttribute.Validate"/> method to be used in the attribute <see cref="ParameterValidationAttribute"/>
   /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public abstract class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets execution order, 
        /// Default is 0
        /// </summary> 
        public int Order { get; set; }

        /// <summary>
        /// Used to write custom validation rules for a parameter
        /// </summary>
        /// <param name="paramName">name of the parameter</param>
        /// <param name="paramValue">value of the parameter</param>
        public abstract void Validate(string paramName, object paramValue);
    }
}
