// Stand-in for PostSharp's weaving, written for this project: one global AspectInjector aspect that
// OnMethodBoundaryAspect and OnExceptionAspect name as their injection, so AspectInjector puts its advice in
// every constructor, method, getter and setter that carries such an aspect (directly, through its class or
// through the assembly). At run time the advice finds the aspects by reflection and calls them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AspectInjector.Broker;
using PostSharp.Aspects.Dependencies;

namespace PostSharp.Aspects.Internals
{
    [Aspect(Scope.Global)]
    public sealed class AspectWeaver
    {
        private enum Stage { Entry, Success, Failure, Exit }

        // Set while aspects are looked up or called, so that the code they run is not advised again.
        [ThreadStatic] private static bool busy;

        private static readonly ConcurrentDictionary<MethodBase, Attribute[]> Cache =
            new ConcurrentDictionary<MethodBase, Attribute[]>();

        /// <summary>Constructors: OnEntry only, after the base constructor call.</summary>
        [Advice(Kind.Before, Targets = Target.Constructor)]
        public void BeforeConstructor([Argument(Source.Metadata)] MethodBase method, [Argument(Source.Arguments)] object[] arguments)
        {
            if (busy) return;
            var args = new MethodExecutionArgs(method, arguments);
            foreach (var aspect in Aspects(method)) Call(aspect, Stage.Entry, args);
        }

        [Advice(Kind.Around, Targets = Target.Method | Target.Getter | Target.Setter)]
        public object AroundMethod([Argument(Source.Target)] Func<object[], object> target, [Argument(Source.Arguments)] object[] arguments,
            [Argument(Source.Metadata)] MethodBase method, [Argument(Source.ReturnType)] Type returnType)
        {
            // While busy is set, the method runs with no advice, so a method called from inside an
            // aspect skips its own aspects; PostSharp has no such guard and runs the aspects of
            // every woven method.
            if (busy) return target(arguments);
            var aspects = Aspects(method);
            if (aspects.Length == 0) return target(arguments);

            // Aspects nest in their order: an aspect whose OnEntry ran gets OnSuccess or OnException,
            // then OnExit; an OnEntry that sets FlowBehavior.Return skips that aspect's exit advice, the
            // aspects after it and the body.
            var args = new MethodExecutionArgs(method, arguments);
            var entered = 0;
            try
            {
                for (; entered < aspects.Length; entered++)
                {
                    Call(aspects[entered], Stage.Entry, args);
                    if (args.FlowBehavior == FlowBehavior.Return) break;
                }
                if (entered == aspects.Length) args.ReturnValue = target(arguments);
            }
            catch (Exception e)
            {
                args.Exception = e;
                for (var i = entered - 1; i >= 0; i--)
                {
                    Call(aspects[i], Stage.Failure, args);
                    Call(aspects[i], Stage.Exit, args);
                }
                // The exception is always rethrown, even if an OnException advice sets
                // FlowBehavior.Return, whereas PostSharp then returns args.ReturnValue instead of
                // rethrowing.
                throw;
            }
            for (var i = entered - 1; i >= 0; i--)
            {
                Call(aspects[i], Stage.Success, args);
                Call(aspects[i], Stage.Exit, args);
            }
            if (args.ReturnValue == null && returnType.IsValueType && returnType != typeof(void))
                return Activator.CreateInstance(returnType);
            return args.ReturnValue;
        }

        private static void Call(Attribute aspect, Stage stage, MethodExecutionArgs args)
        {
            busy = true;
            try
            {
                if (aspect is OnMethodBoundaryAspect boundary)
                {
                    if (stage == Stage.Entry) boundary.OnEntry(args);
                    else if (stage == Stage.Success) boundary.OnSuccess(args);
                    else if (stage == Stage.Failure) boundary.OnException(args);
                    else boundary.OnExit(args);
                }
                else if (stage == Stage.Failure) ((OnExceptionAspect)aspect).OnException(args);
            }
            finally { busy = false; }
        }

        private static Attribute[] Aspects(MethodBase method)
        {
            if (Cache.TryGetValue(method, out var aspects)) return aspects;
            busy = true;
            try { aspects = Find(method); }
            finally { busy = false; }
            return Cache.GetOrAdd(method, aspects);
        }

        /// <summary>The aspects of a method, nearest instance of each aspect type first, in dependency order.</summary>
        private static Attribute[] Find(MethodBase method)
        {
            var places = new List<ICustomAttributeProvider> { method };
            if (method is MethodInfo && method.IsSpecialName)
            {
                var property = method.DeclaringType.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public |
                        BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                    .FirstOrDefault(p => p.GetGetMethod(true)?.MetadataToken == method.MetadataToken ||
                                         p.GetSetMethod(true)?.MetadataToken == method.MetadataToken);
                if (property != null) places.Add(property);
            }
            for (var type = method.DeclaringType; type != null; type = type.DeclaringType) places.Add(type);
            places.Add(method.DeclaringType.Assembly);

            var found = new List<Attribute>();
            var seen = new HashSet<Type>();
            foreach (var place in places)
            {
                var here = place.GetCustomAttributes(false).OfType<Attribute>()
                    .Where(a => a is OnMethodBoundaryAspect || a is OnExceptionAspect).ToList();
                found.AddRange(here.Where(a => !seen.Contains(a.GetType())));
                seen.UnionWith(here.Select(a => a.GetType()));
            }

            var ordered = new List<Attribute>();
            while (found.Count > 0)
            {
                var next = found.FirstOrDefault(a => !found.Any(b => b != a && Precedes(b, a))) ?? found[0];
                ordered.Add(next);
                found.Remove(next);
            }
            foreach (var aspect in ordered)
            {
                (aspect as OnMethodBoundaryAspect)?.RuntimeInitialize(method);
                (aspect as OnExceptionAspect)?.RuntimeInitialize(method);
            }
            return ordered.ToArray();
        }

        private static bool Precedes(Attribute first, Attribute second) =>
            Orders(first, AspectDependencyPosition.Before).Intersect(Roles(second)).Any() ||
            Orders(second, AspectDependencyPosition.After).Intersect(Roles(first)).Any();

        private static IEnumerable<string> Roles(Attribute aspect) =>
            aspect.GetType().GetCustomAttributes(typeof(ProvideAspectRoleAttribute), true)
                .Cast<ProvideAspectRoleAttribute>().Select(r => r.AspectRole);

        private static IEnumerable<string> Orders(Attribute aspect, AspectDependencyPosition position) =>
            aspect.GetType().GetCustomAttributes(typeof(AspectRoleDependencyAttribute), true)
                .Cast<AspectRoleDependencyAttribute>()
                .Where(d => d.Action == AspectDependencyAction.Order && d.Position == position).Select(d => d.Role);
    }
}
