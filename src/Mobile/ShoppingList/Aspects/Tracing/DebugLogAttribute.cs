/*
 * Logs every call of a method it is applied to at Debug level. RuntimeInitialize runs once at run
 * time to fix the qualified method name. OnEntry then runs before the body and lists each
 * argument. OnSuccess runs after a normal return and logs the return value, and OnException runs
 * when the body throws and logs the exception's type, message and stack trace. Each message is
 * built from format strings read through ResourceStrings2 and formatted with the invariant
 * culture.
 */
namespace Mobile.ShoppingList.Aspects.Tracing
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Text;

    using PostSharp.Aspects;
    using PostSharp.Aspects.Dependencies;

    /// <summary>
    /// Aspects in the Tracing role may be applied in either order among themselves, but all of them
    /// are placed before aspects in the ExceptionHandling role.
    /// </summary>
    [AspectRoleDependency(AspectDependencyAction.Commute, "Tracing")]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
    [ProvideAspectRole("Tracing")]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Method, AllowMultiple = true)]
    [Serializable]
    public sealed class DebugLogAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Not serialized with the aspect, so it stays null until RuntimeInitialize fills it at run
        /// time.
        /// </summary>
        [NonSerialized]
        private string method;

        public DebugLogAttribute()
        {
        }

        public override void RuntimeInitialize(MethodBase method)
        {
            this.method = method.DeclaringType.FullName + @"." + method.Name;
        }

        public override void OnEntry(MethodExecutionArgs args)
        {
            var message = new StringBuilder();
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogOnEntry(), this.method);
            message.AppendLine();
            var parameters = args.Method.GetParameters();
            // Arguments are read by the same index as the parameter list, and a null argument is
            // written as "(null)". A method with no parameters logs only the entry line.
            for (var pos = 0; pos < parameters.Length; pos++)
            {
                var parameterData = args.Arguments[pos] != null ? args.Arguments[pos].ToString() : "(null)";
                message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogParameter(), parameters[pos].Name, parameterData);
                message.AppendLine();
            }
            Program.Logger.Debug(message.ToString());
        }

        public override void OnSuccess(MethodExecutionArgs args)
        {
            var message = new StringBuilder();
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogOnSuccess(), this.method);
            message.AppendLine();
            var result = args.ReturnValue != null ? args.ReturnValue.ToString() : "(null)";
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogResult(), result);
            message.AppendLine();
            Program.Logger.Debug(message.ToString());
        }

        /// <summary>
        /// The exception is only logged; FlowBehavior is left unchanged, so it continues on to the
        /// caller.
        /// </summary>
        public override void OnException(MethodExecutionArgs args)
        {
            var message = new StringBuilder();
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogOnException(), this.method);
            message.AppendLine();
            var exception = args.Exception;
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogExceptionType(), exception.GetType().Name);
            message.AppendLine();
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogExceptionMessage(), exception.Message);
            message.AppendLine();
            message.AppendFormat(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogStackTrace(), exception.StackTrace);
            message.AppendLine();
            Program.Logger.Debug(message.ToString());
        }
    }
}
