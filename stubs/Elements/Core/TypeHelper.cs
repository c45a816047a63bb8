// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Elements.Core;

/// <summary>
/// The kind and dimension of a primitive number, boolean or vector of them; <see cref="Never"/> for
/// every other type.
/// </summary>
[Flags]
public enum PrimitiveClass
{
    Never = 0,
    Boolean = 1,
    Integer = 2,
    Float = 4,
    Vector2 = 16,
    Vector3 = 32,
    Vector4 = 64,
}

/// <summary>
/// Type conversion and ranking rules used to pick node overloads and insert casts.
/// </summary>
public static class TypeHelper
{
    const PrimitiveClass KindMask = PrimitiveClass.Boolean | PrimitiveClass.Integer | PrimitiveClass.Float;

    /// <summary>
    /// Element types in the order in which a wider slot can take a narrower value.
    /// </summary>
    static readonly Type[] ranking =
    {
        typeof(bool), typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(char), typeof(int), typeof(uint),
        typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal),
    };

    static readonly Dictionary<Type, Type[]> implicitNumeric = new()
    {
        [typeof(sbyte)] = new[] { typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal) },
        [typeof(byte)] = new[] { typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal) },
        [typeof(short)] = new[] { typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal) },
        [typeof(ushort)] = new[] { typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal) },
        [typeof(char)] = new[] { typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal) },
        [typeof(int)] = new[] { typeof(long), typeof(float), typeof(double), typeof(decimal) },
        [typeof(uint)] = new[] { typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal) },
        [typeof(long)] = new[] { typeof(float), typeof(double), typeof(decimal) },
        [typeof(ulong)] = new[] { typeof(float), typeof(double), typeof(decimal) },
        [typeof(float)] = new[] { typeof(double) },
    };

    /// <summary>
    /// The element type of a vector, or the type itself for a primitive; null for other types.
    /// </summary>
    static Type? ElementType(Type type, out int dimension)
    {
        dimension = 1;
        if (type.IsPrimitive)
            return type;
        if (!type.IsVectorType())
            return null;
        dimension = type.GetFields(BindingFlags.Instance | BindingFlags.Public).Length;
        return type.GetVectorBaseType();
    }

    public static PrimitiveClass ClassifyPrimitive(this Type type)
    {
        var element = ElementType(type, out int dimension);
        if (element == null)
            return PrimitiveClass.Never;
        PrimitiveClass kind;
        if (element == typeof(bool))
            kind = PrimitiveClass.Boolean;
        else if (element == typeof(float) || element == typeof(double) || element == typeof(decimal))
            kind = PrimitiveClass.Float;
        else if (Array.IndexOf(ranking, element) >= 0)
            kind = PrimitiveClass.Integer;
        else
            return PrimitiveClass.Never;
        return dimension switch
        {
            2 => kind | PrimitiveClass.Vector2,
            3 => kind | PrimitiveClass.Vector3,
            4 => kind | PrimitiveClass.Vector4,
            _ => kind,
        };
    }

    /// <summary>
    /// Whether a slot of this class can hold values of the other: same dimension, and the same kind
    /// or integers into floating point.
    /// </summary>
    public static bool CanAccomodate(this PrimitiveClass slot, PrimitiveClass value)
    {
        if (slot == PrimitiveClass.Never || value == PrimitiveClass.Never)
            return false;
        if ((slot & ~KindMask) != (value & ~KindMask))
            return false;
        var slotKind = slot & KindMask;
        var valueKind = value & KindMask;
        return slotKind == valueKind || (slotKind == PrimitiveClass.Float && valueKind == PrimitiveClass.Integer);
    }

    /// <summary>
    /// The precedence of the type's element in math: a wider type ranks higher. Zero for types
    /// that are not primitives or vectors of them.
    /// </summary>
    public static int GetPrimitiveRanking(this Type type)
    {
        var element = ElementType(type, out _);
        return element == null ? 0 : Array.IndexOf(ranking, element) + 1;
    }

    /// <summary>
    /// The cost of a node input of this type when ranking overloads: lower is more specific.
    /// </summary>
    public static int RankType(Type type)
    {
        if (type.IsGenericParameter || type.ContainsGenericParameters)
            return 1000;
        var element = ElementType(type, out int dimension);
        if (element != null)
            return type.GetPrimitiveRanking() * 4 + dimension;
        return 100;
    }

    /// <summary>
    /// A type that can hold values of both, or null when there is none.
    /// </summary>
    public static Type? CombineTypes(Type a, Type b)
    {
        if (a == b)
            return a;
        var classA = a.ClassifyPrimitive();
        var classB = b.ClassifyPrimitive();
        if (classA != PrimitiveClass.Never && classB != PrimitiveClass.Never)
        {
            if (classA.CanAccomodate(classB) && a.GetPrimitiveRanking() > b.GetPrimitiveRanking())
                return a;
            if (classB.CanAccomodate(classA) && b.GetPrimitiveRanking() > a.GetPrimitiveRanking())
                return b;
            return null;
        }
        if (a.IsValueType || b.IsValueType)
            return null;
        if (a.IsAssignableFrom(b))
            return a;
        if (b.IsAssignableFrom(a))
            return b;
        for (Type? t = a.BaseType; t != null && t != typeof(object); t = t.BaseType)
            if (t.IsAssignableFrom(b))
                return t;
        return null;
    }

    public static bool CanImplicitlyConvertTo(this Type from, Type to)
    {
        if (from == to || to.IsAssignableFrom(from))
            return true;
        if (Nullable.GetUnderlyingType(to) is Type underlying && CanImplicitlyConvertTo(from, underlying))
            return true;
        if (implicitNumeric.TryGetValue(from, out var targets) && Array.IndexOf(targets, to) >= 0)
            return true;
        return HasConversionOperator(from, to, "op_Implicit");
    }

    public static bool CanExplicitlyConvertTo(this Type from, Type to)
    {
        if (CanImplicitlyConvertTo(from, to))
            return true;
        if (IsNumeric(from) && IsNumeric(to))
            return true;
        if (!from.IsValueType && !to.IsValueType && (from.IsAssignableFrom(to) || from.IsInterface || to.IsInterface))
            return true;
        return HasConversionOperator(from, to, "op_Explicit") || HasConversionOperator(from, to, "op_Implicit");
    }

    static bool IsNumeric(Type type) => type.IsEnum || (type != typeof(bool) && Array.IndexOf(ranking, type) >= 0);

    static bool HasConversionOperator(Type from, Type to, string name)
    {
        bool Matches(MethodInfo m) => m.Name == name && m.ReturnType == to && m.GetParameters() is { Length: 1 } p && p[0].ParameterType == from;
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
        return from.GetMethods(flags).Any(Matches) || to.GetMethods(flags).Any(Matches);
    }
}
