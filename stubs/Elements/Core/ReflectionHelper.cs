// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Elements.Core;

/// <summary>
/// Reflection queries the node core runs over node types.
/// </summary>
public static class ReflectionHelper
{
    static readonly ConcurrentDictionary<Type, bool> unmanagedCache = new();

    /// <summary>
    /// Finds a method by name on the type or any of its base types, including private methods of
    /// the base types, which <see cref="Type.GetMethod(string, BindingFlags)"/> does not see.
    /// </summary>
    public static MethodInfo? FindMethodInHierarchy(Type type, string name, BindingFlags flags)
    {
        for (Type? t = type; t != null; t = t.BaseType)
        {
            var method = t.GetMethods(flags | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
            if (method != null)
                return method;
        }
        return null;
    }

    /// <summary>
    /// Enumerates the instance fields of the type and its base types, base types first and each
    /// type's fields in declaration order. Fields of types rejected by the filter are left out.
    /// </summary>
    public static IEnumerable<FieldInfo> EnumerateAllInstanceFields(Type type, Predicate<Type>? typeFilter = null)
    {
        var hierarchy = new List<Type>();
        for (Type? t = type; t != null && t != typeof(object); t = t.BaseType)
            hierarchy.Add(t);
        for (int i = hierarchy.Count - 1; i >= 0; i--)
        {
            var t = hierarchy[i];
            if (typeFilter != null && !typeFilter(t))
                continue;
            var fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            foreach (var field in fields.OrderBy(f => f.MetadataToken))
                yield return field;
        }
    }

    /// <summary>
    /// True for types that satisfy the unmanaged constraint: primitives, enums, pointers and
    /// structs other than nullables whose fields are all unmanaged.
    /// </summary>
    public static bool IsUnmanaged(Type type)
    {
        if (type.IsPrimitive || type.IsEnum || type.IsPointer)
            return true;
        if (!type.IsValueType || type.ContainsGenericParameters || IsNullable(type))
            return false;
        return unmanagedCache.GetOrAdd(type, t => t
            .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .All(f => f.FieldType != t && IsUnmanaged(f.FieldType)));
    }

    public static bool IsNullable(Type type) => Nullable.GetUnderlyingType(type) != null;

    /// <summary>
    /// A readable type name with generic arguments, e.g. "Dictionary&lt;string, int&gt;".
    /// </summary>
    public static string GetNiceTypeName(Type type, string open = "<", string close = ">")
    {
        if (type.IsGenericParameter || !type.IsGenericType)
            return type.Name;
        string name = type.Name;
        int tick = name.IndexOf('`');
        if (tick >= 0)
            name = name.Substring(0, tick);
        return name + open + string.Join(", ", type.GetGenericArguments().Select(a => GetNiceTypeName(a, open, close))) + close;
    }
}
