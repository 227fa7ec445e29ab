/*
 * Writes one Trace-level line on entry to and one on exit from each method it is applied to,
 * naming only the qualified method, with no arguments or results.
 */
namespace Mobile.ShoppingList.Aspects.Tracing
{
    using System;
    using System.Globalization;
    using System.Reflection;

    using PostSharp.Aspects;
    using PostSharp.Aspects.Dependencies;

    [AspectRoleDependency(AspectDependencyAction.Commute, "Tracing")]
    [AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
    [ProvideAspectRole("Tracing")]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Method, AllowMultiple = true)]
    [Serializable]
    public sealed class TraceLogAttribute : OnMethodBoundaryAspect
    {
        [NonSerialized]
        private string method;

        public TraceLogAttribute()
        {
        }

        public override void RuntimeInitialize(MethodBase method)
        {
            // Built once per target method at run time as the declaring type's full name, a dot
            // and the method name.
            this.method = method.DeclaringType.FullName + @"." + method.Name;
        }

        public override void OnEntry(MethodExecutionArgs args)
        {
            Program.Logger.Trace(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogOnEntry(), this.method);
        }

        /// <summary>
        /// OnExit runs whether the body returned or threw, so the entry line is matched by an exit
        /// line even when the method throws.
        /// </summary>
        public override void OnExit(MethodExecutionArgs args)
        {
            Program.Logger.Trace(CultureInfo.InvariantCulture, ResourceStrings2.GetDebugLogOnExit(), this.method);
        }
    }
}
