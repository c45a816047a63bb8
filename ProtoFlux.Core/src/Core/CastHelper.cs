/*
 * Finds, on first use, every node type marked as a value cast or an object cast in the loaded
 * assemblies, then picks a concrete cast node type that converts one type to another for a given
 * NodeRuntime. SearchCasts fills two static caches once, and both lookup methods call it first, so
 * the caches are filled lazily. GetCastNode tries four strategies in a fixed order: the generic
 * unmanaged-to-object node, the generic nullable-to-object node, the value-cast list for the exact
 * (from, to) pair, and the generic object-cast nodes closed over (from, to). The first node type
 * the runtime accepts is returned; if none is accepted, the result is null.
 */
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core
{
    public static class CastHelper
    {
        /// <summary>
        /// Keyed by source type, then by target type, and lists every node type registered for that
        /// pair. It stays null until SearchCasts finishes, which also marks the caches as loaded.
        /// </summary>
        static Dictionary<Type, Dictionary<Type, List<Type>>>? valueCasts;
        /// <summary>
        /// Holds the node types marked with ObjectCastAttribute. GetCastNode closes them over
        /// (from, to), so they must be generic definitions with two type parameters.
        /// </summary>
        static List<Type>? objectCasts;

        /// <summary>
        /// Returns at once after the first complete run, so repeated calls cost one null check.
        /// </summary>
        public static void SearchCasts()
        {
            if (CastHelper.valueCasts != null)
                return;

            // The caches are built in locals and assigned to the statics only at the end, so
            // readers never see a half-filled cache.
            var valueCasts = new Dictionary<Type, Dictionary<Type, List<Type>>>();
            var objectCasts = new List<Type>();

            // Search all loaded assemblies for node types that have the cast attributes
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // When GetTypes throws ReflectionTypeLoadException, that whole assembly adds
                // nothing and the scan moves on to the next one.
                try
                {
                    foreach (var type in assembly.GetTypes())
                    {
                        // Interfaces count as abstract, so only concrete classes are registered.
                        if (type.IsAbstract || type.IsValueType) continue;

                        // A type can carry several ValueCastAttribute entries and is registered
                        // once under each (From, To) pair. Passing true also picks up attributes
                        // inherited from base classes.
                        foreach (var cast in type.GetCustomAttributes<ValueCastAttribute>(true))
                        {
                            // Get or create dictionary for "from" type
                            if (!valueCasts.TryGetValue(cast.From, out var toDict))
                            {
                                toDict = new Dictionary<Type, List<Type>>();
                                valueCasts.Add(cast.From, toDict);
                            }

                            // Get or create list for "to" type
                            if (!toDict.TryGetValue(cast.To, out var nodeTypes))
                            {
                                nodeTypes = new List<Type>();
                                toDict.Add(cast.To, nodeTypes);
                            }

                            // Register cast nodes under their 'To' and 'From' types
                            nodeTypes.Add(type);
                        }

                        if (type.GetCustomAttribute<ObjectCastAttribute>(true) != null)
                            objectCasts.Add(type);
                    }
                }
                catch (ReflectionTypeLoadException) { } // Ignore assemblies that cannot be loaded
            }

            CastHelper.valueCasts = valueCasts;
            CastHelper.objectCasts = objectCasts;
        }

        /// <summary>
        /// Returns the cached list itself rather than a copy. It returns null when either the
        /// source key or the target key is missing, for example (float, string) when no node
        /// declares that pair.
        /// </summary>
        public static IReadOnlyList<Type>? GetValueCastNodes(Type from, Type to)
        {
            // Ensure casts are loaded
            SearchCasts();

            // Check dictionary "from" exists
            if (!valueCasts!.TryGetValue(from, out var toDict))
                return null;

            // Check dictionary "to" exists
            if (!toDict.TryGetValue(to, out var types))
                return null;

            return types;
        }

        public static Type? GetCastNode(Type from, Type to, NodeRuntime runtime)
        {
            // For example, an int source with an object target yields ValueToObjectCast<int>. If
            // the runtime has no compatible node for it, the search falls through to the later
            // strategies.
            if (ReflectionHelper.IsUnmanaged(from) && to == typeof(object))
            {
                var node = runtime.GetCompatibleNodeType(typeof(ValueToObjectCast<>).MakeGenericType(from));
                if (node != null)
                    return node;
            }

            // A Nullable<float> source is unwrapped to float, giving NullableToObjectCast<float>.
            if (ReflectionHelper.IsNullable(from) && to == typeof(object))
            {
                var node = runtime.GetCompatibleNodeType(typeof(NullableToObjectCast<>).MakeGenericType(Nullable.GetUnderlyingType(from)));
                if (node != null)
                    return node;
            }

            // Ensure casts are loaded
            SearchCasts();

            // Find cast node types from the cache
            if (ReflectionHelper.IsUnmanaged(from))
            {
                // Candidates are tried in registration order, which follows the order in which
                // assemblies and types were enumerated, and the first one the runtime accepts
                // wins.
                var types = GetValueCastNodes(from, to);
                // An unmanaged source with no registered pair returns null at once, without trying
                // the object casts.
                if (types == null)
                    return null;

                // Find type compatible with provided runtime
                foreach (var type in types)
                {
                    var compatibleType = runtime.GetCompatibleNodeType(type);
                    if (compatibleType != null)
                        return compatibleType;
                }
            }

            // Reference-to-reference casts use the first object-cast node the runtime accepts. No
            // check is made here that the two types are related.
            if (from.IsClass || from.IsInterface)
            {
                if (to.IsClass || to.IsInterface)
                {
                    foreach (var type in objectCasts!)
                    {
                        var compatibleType = runtime.GetCompatibleNodeType(type);
                        if (compatibleType != null)
                            return compatibleType.MakeGenericType(from, to);
                    }
                }
            }

            // Reached when an unmanaged source has no compatible entry, or when neither side is a
            // class or interface.
            return null;
        }
    }
}
