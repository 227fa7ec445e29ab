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
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
    [ProvideAspectRole("Validation")]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "Tracing")]
    public sealed class ParameterValidationAttribute : OnMethodBoundaryAspect
    {
        private readonly ValidationTarget target;

        /// <summary>
        /// Validates the parameters by their <see cref="ValidationAttribute"/>s.
        /// </summary>
        public ParameterValidationAttribute()
        {
        }

        /// <summary>
        /// Also validates the value given to <paramref name="target"/> by <see cref="Mode"/>.
        /// </summary>
        /// <param name="parameterName">Name of the validated value, as the accessor sees it</param>
        /// <param name="target">The accessor whose value is validated</param>
        public ParameterValidationAttribute(string parameterName, ValidationTarget target)
        {
            this.target = target;
        }

        /// <summary>
        /// Gets or sets the rule the value must meet.
        /// </summary>
        public ValidationMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the value refused in <see cref="ValidationMode.NotEqual"/> mode.
        /// </summary>
        public object NotEqualTo { get; set; }

        /// <summary>
        /// Gets or sets the message of a refused value; {PropertyName} stands for the property.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets where the message of a refused value goes.
        /// </summary>
        public ValidationMessageTarget MessageTarget { get; set; }

        /// <summary>
        /// Iterating and processing the Parameters with Custom attribute <see cref="ValidationAttribute"/>
        /// </summary>
        /// <param name="args">Method context</param>
        public override void OnEntry(MethodExecutionArgs args)
        {
            // A refused value skips the setter, so the property keeps its value.
            if (this.Mode == ValidationMode.NotEqual && this.target == ValidationTarget.Set
                && args.Method != null && args.Method.Name.StartsWith("set_", StringComparison.Ordinal)
                && Equals(args.Arguments[0], this.NotEqualTo))
            {
                if (this.MessageTarget == ValidationMessageTarget.Log)
                {
                    Program.Logger.Warn(this.Message.Replace("{PropertyName}", args.Method.Name.Substring(4)));
                }
                args.FlowBehavior = FlowBehavior.Return;
                return;
            }

            // When no method info is available, no validation runs at all.
            if (args.Method != null)
            {
                var parameters = args.Method.GetParameters();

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
                        .ForEach(p => p.Validate(parameters[i].Name, args.Arguments[i]));
                }
            }
        }
    }

    /// <summary>
    /// The accessor whose value a <see cref="ParameterValidationAttribute"/> validates.
    /// </summary>
    public enum ValidationTarget
    {
        None,
        Set
    }

    /// <summary>
    /// The rule a value validated by a <see cref="ParameterValidationAttribute"/> must meet.
    /// </summary>
    public enum ValidationMode
    {
        None,
        NotEqual
    }

    /// <summary>
    /// Where the message of a refused value goes.
    /// </summary>
    public enum ValidationMessageTarget
    {
        None,
        Log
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
