// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Elements.Core;

/// <summary>Extension methods on <see cref="Type"/> about the library's math types, and readable type names.</summary>
public static class TypeExtensions
{
    static readonly string[] axes = { "x", "y", "z", "w" };
    static readonly Regex matrixName = new(@"^(float|double)[2-4]x[2-4]$", RegexOptions.CultureInvariant);

    static bool IsMathType(Type type) => type.IsValueType && type.Namespace == typeof(TypeExtensions).Namespace;

    /// <summary>The public x, y[, z[, w]] fields of a math struct when they share one primitive type; null otherwise.</summary>
    static Type? ComponentType(Type type)
    {
        if (!IsMathType(type))
            return null;
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
        if (fields.Length < 2 || fields.Length > 4 || !fields.Select(f => f.Name).SequenceEqual(axes.Take(fields.Length)))
            return null;
        var element = fields[0].FieldType;
        return element.IsPrimitive && fields.All(f => f.FieldType == element) ? element : null;
    }

    /// <summary>True for the vector types (float3, int2, bool4, ...), not for quaternions.</summary>
    public static bool IsVectorType(this Type type) => ComponentType(type) != null && !type.IsQuaternionType();

    /// <summary>True for floatQ and doubleQ.</summary>
    public static bool IsQuaternionType(this Type type) => type == typeof(floatQ) || type == typeof(doubleQ);

    /// <summary>True for the matrix types (float2x2 to double4x4).</summary>
    public static bool IsMatrixType(this Type type) => IsMathType(type) && matrixName.IsMatch(type.Name);

    /// <summary>
    /// The scalar type a vector, quaternion or matrix is made of (float for float3x3, int for int2);
    /// any other type is returned as it is.
    /// </summary>
    public static Type GetVectorBaseType(this Type type)
    {
        if (type.IsMatrixType())
            return type.Name.StartsWith("double", StringComparison.Ordinal) ? typeof(double) : typeof(float);
        return ComponentType(type) ?? type;
    }

    /// <summary>
    /// A readable name: generic arguments written out between <paramref name="open"/> and
    /// <paramref name="close"/> ("Dictionary&lt;string, int&gt;"), and nested types prefixed by
    /// their declaring types joined with <paramref name="nestedSeparator"/> ("Outer+Inner").
    /// </summary>
    public static string GetNiceName(this Type type, string open = "<", string close = ">", string nestedSeparator = ".")
    {
        if (type.IsArray)
            return type.GetElementType()!.GetNiceName(open, close, nestedSeparator) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
        if (type.IsGenericParameter)
            return type.Name;
        var arguments = type.IsGenericType ? type.GetGenericArguments() : Type.EmptyTypes;
        return Name(type, arguments, open, close, nestedSeparator);
    }

    /// <summary>The name of <paramref name="type"/>, with the generic arguments that belong to it taken from the end of <paramref name="arguments"/>.</summary>
    static string Name(Type type, Type[] arguments, string open, string close, string nestedSeparator)
    {
        string prefix = "";
        int inherited = 0;
        if (type.IsNested && type.DeclaringType != null)
        {
            var outer = type.DeclaringType;
            inherited = outer.IsGenericTypeDefinition ? outer.GetGenericArguments().Length : 0;
            prefix = Name(outer, arguments.Take(inherited).ToArray(), open, close, nestedSeparator) + nestedSeparator;
        }
        string name = type.Name;
        int tick = name.IndexOf('`');
        if (tick >= 0)
            name = name.Substring(0, tick);
        var own = arguments.Skip(inherited).ToArray();
        if (own.Length > 0 && tick >= 0)
            name += open + string.Join(", ", own.Select(a => a.GetNiceName(open, close, nestedSeparator))) + close;
        return prefix + name;
    }
}
