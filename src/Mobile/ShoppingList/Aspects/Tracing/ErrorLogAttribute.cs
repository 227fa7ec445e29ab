/*
 * Logs at Error level each exception thrown out of a method it is applied to, with no entry or
 * success logging. It uses the same format strings and layout as the debug aspect's exception
 * message. The qualified method name is resolved once in RuntimeInitialize and reused for each
 * exception.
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
    /// Shares the Tracing role with the other logging aspects, so they may commute with each other
    /// while staying ahead of ExceptionHandling aspects.
    /// </summary>
    [AspectRoleDependency(AspectDependencyAction.Commute, "Tracing")]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
    [ProvideAspectRole("Tracing")]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Method, AllowMultiple = true)]
    [Serializable]
    public sealed class ErrorLogAttribute : OnExceptionAspect
    {
        [NonSerialized]
        private string method;

        public ErrorLogAttribute()
        {
        }

        public override void RuntimeInitialize(MethodBase method)
        {
            this.method = method.DeclaringType.FullName + @"." + method.Name;
        }

        /// <summary>
        /// Nothing is handled here: the exception is logged and then continues up the stack.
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
            Program.Logger.Error(message.ToString());
        }
    }
}
