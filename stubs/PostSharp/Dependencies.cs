// Stand-in for PostSharp's aspect dependency types (PostSharp.Aspects.Dependencies), written for this
// project. AspectWeaver (Weaver.cs) reads them to order the aspects of a method: an aspect that declares
// [AspectRoleDependency(Order, Before, "R")] runs before the aspects that [ProvideAspectRole("R")].
using System;

namespace PostSharp.Aspects.Dependencies
{
    public enum AspectDependencyAction { Order, Commute }

    public enum AspectDependencyPosition { Any, Before, After }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ProvideAspectRoleAttribute : Attribute
    {
        public ProvideAspectRoleAttribute(string role) { AspectRole = role; }

        public string AspectRole { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspectRoleDependencyAttribute : Attribute
    {
        public AspectRoleDependencyAttribute(AspectDependencyAction action, string role)
            : this(action, AspectDependencyPosition.Any, role) { }

        public AspectRoleDependencyAttribute(AspectDependencyAction action, AspectDependencyPosition position, string role)
        {
            Action = action;
            Position = position;
            Role = role;
        }

        public AspectDependencyAction Action { get; }
        public AspectDependencyPosition Position { get; }
        public string Role { get; }
    }
}
