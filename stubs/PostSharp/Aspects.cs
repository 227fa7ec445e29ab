// Stand-in for PostSharp's aspect types (PostSharp.Aspects), written for this project from the aspects in
// src/Mobile/ShoppingList/Aspects. The weaving goes through AspectInjector: both aspect base classes name
// AspectWeaver (Weaver.cs) as their injection, so a method carrying an aspect gets its advice.
using System;
using System.Reflection;
using AspectInjector.Broker;
using PostSharp.Aspects.Internals;

namespace PostSharp.Aspects
{
    /// <summary>Runs OnEntry before the body, then OnSuccess or OnException, then OnExit.</summary>
    [Serializable]
    [Injection(typeof(AspectWeaver), Inherited = true)]
    public abstract class OnMethodBoundaryAspect : Attribute
    {
        /// <summary>Called once per method the aspect instance is applied to, before its first advice.</summary>
        public virtual void RuntimeInitialize(MethodBase method) { }
        public virtual void OnEntry(MethodExecutionArgs args) { }
        public virtual void OnSuccess(MethodExecutionArgs args) { }
        public virtual void OnException(MethodExecutionArgs args) { }
        public virtual void OnExit(MethodExecutionArgs args) { }
    }

    /// <summary>Runs OnException when the method throws; the exception is then rethrown.</summary>
    [Serializable]
    [Injection(typeof(AspectWeaver), Inherited = true)]
    public abstract class OnExceptionAspect : Attribute
    {
        public virtual void RuntimeInitialize(MethodBase method) { }
        public virtual void OnException(MethodExecutionArgs args) { }
    }

    /// <summary>What happens after an advice returns.</summary>
    public enum FlowBehavior
    {
        /// <summary>Go on as usual.</summary>
        Default = 0,
        /// <summary>Set in OnEntry: skip the method body and return <see cref="MethodExecutionArgs.ReturnValue"/>.</summary>
        Return = 3,
    }

    /// <summary>The call an advice is running for.</summary>
    public sealed class MethodExecutionArgs
    {
        public MethodExecutionArgs(MethodBase method, object[] arguments)
        {
            Method = method;
            Arguments = arguments;
        }

        public MethodBase Method { get; }
        /// <summary>The call's arguments, by parameter position.</summary>
        public object[] Arguments { get; }
        public object ReturnValue { get; set; }
        public Exception Exception { get; set; }
        public FlowBehavior FlowBehavior { get; set; }
    }
}
