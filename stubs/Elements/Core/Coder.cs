// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using System.Reflection;

namespace Elements.Core;

/// <summary>
/// Arithmetic on any value type <typeparamref name="T"/>, for nodes that are generic over it.
/// The operations are found once per type:
/// <list type="bullet">
/// <item>primitive numbers use their built-in operators (through <see cref="INumber{TSelf}"/>);</item>
/// <item>types that declare operators (vectors, quaternions, matrices, colors, TimeSpan...) use those;</item>
/// <item>composite structs, whose public fields all share one supported type and which have a
/// constructor taking them in order (vectors, colors, spherical harmonics), also work component by
/// component, which covers what their operators do not (min, max, abs, repeat, lerp, distance).</item>
/// </list>
/// Each <c>Supports…</c> flag tells whether the matching operation is available; calling an
/// unavailable one throws <see cref="NotSupportedException"/>.
/// </summary>
public static class Coder<T>
{
    static readonly Func<T, T, T>? add, sub, mul, div, mod, min, max, repeat;
    static readonly Func<T, T>? negate, abs;
    static readonly Func<T, T, bool>? lessThan, lessOrEqual, greaterThan, greaterOrEqual, canDivide;
    static readonly Func<T, T, float, T>? lerpUnclamped;
    static readonly Func<T, float, T>? scale;
    static readonly Func<T, bool>? isValid;
    static readonly Func<T, double[]>? leaves;

    /// <summary>Whether the type is known to the coder at all (numbers, booleans, enums, vectors and the like).</summary>
    public static bool IsSupported { get; }

    /// <summary>Whether <see cref="Add"/> and <see cref="Sub"/> work.</summary>
    public static bool SupportsAddSub => add != null && sub != null;

    /// <summary>Whether <see cref="Mul"/> works.</summary>
    public static bool SupportsMul => mul != null;

    /// <summary>Whether <see cref="Div"/> works.</summary>
    public static bool SupportsDiv => div != null;

    /// <summary>Whether <see cref="Mod"/> works.</summary>
    public static bool SupportsMod => mod != null;

    /// <summary>Whether <see cref="Negate"/> works (not for unsigned numbers).</summary>
    public static bool SupportsNegate => negate != null;

    /// <summary>Whether <see cref="Abs"/> works.</summary>
    public static bool SupportsAbs => abs != null;

    /// <summary>Whether <see cref="Min"/>, <see cref="Max"/> and <see cref="Clamp"/> work.</summary>
    public static bool SupportsMinMax => min != null && max != null;

    /// <summary>Whether the four comparisons work (types whose &lt; gives a single bool).</summary>
    public static bool SupportsComparison => lessThan != null && lessOrEqual != null && greaterThan != null && greaterOrEqual != null;

    /// <summary>Whether <see cref="Lerp"/> and <see cref="LerpUnclamped"/> work.</summary>
    public static bool SupportsLerp => lerpUnclamped != null;

    /// <summary>Whether <see cref="InverseLerp"/> works.</summary>
    public static bool SupportsInverseLerp => leaves != null;

    /// <summary>Whether <see cref="Repeat"/> works.</summary>
    public static bool SupportsRepeat => repeat != null;

    /// <summary>Whether <see cref="Distance"/> works.</summary>
    public static bool SupportsDistance => leaves != null;

    /// <summary>Whether <see cref="FilterInvalid"/> can tell invalid values (NaN, infinity) apart.</summary>
    public static bool SupportsFilterInvalid => isValid != null;

    /// <summary>The value an unset input of this type has.</summary>
    public static T Default => default!;

    /// <summary>The multiplicative identity: 1, one on every component, or the identity rotation or matrix.</summary>
    public static T Identity { get; }

    static Coder()
    {
        var type = typeof(T);
        Identity = default!;
        if (Implements(type, typeof(INumber<>)) && type != typeof(char))
        {
            var ops = typeof(NumberOps<>).MakeGenericType(type);
            add = Bind<Func<T, T, T>>(ops, nameof(Add));
            sub = Bind<Func<T, T, T>>(ops, nameof(Sub));
            mul = Bind<Func<T, T, T>>(ops, nameof(Mul));
            div = Bind<Func<T, T, T>>(ops, nameof(Div));
            mod = Bind<Func<T, T, T>>(ops, nameof(Mod));
            min = Bind<Func<T, T, T>>(ops, nameof(Min));
            max = Bind<Func<T, T, T>>(ops, nameof(Max));
            repeat = Bind<Func<T, T, T>>(ops, nameof(Repeat));
            abs = Bind<Func<T, T>>(ops, nameof(Abs));
            if (Implements(type, typeof(ISignedNumber<>)))
                negate = Bind<Func<T, T>>(ops, nameof(Negate));
            lessThan = Bind<Func<T, T, bool>>(ops, nameof(LessThan));
            lessOrEqual = Bind<Func<T, T, bool>>(ops, nameof(LessOrEqual));
            greaterThan = Bind<Func<T, T, bool>>(ops, nameof(GreaterThan));
            greaterOrEqual = Bind<Func<T, T, bool>>(ops, nameof(GreaterOrEqual));
            canDivide = Bind<Func<T, T, bool>>(ops, nameof(CanDivide));
            lerpUnclamped = Bind<Func<T, T, float, T>>(ops, nameof(LerpUnclamped));
            scale = Bind<Func<T, float, T>>(ops, "Scale");
            leaves = Bind<Func<T, double[]>>(ops, "Leaves");
            if (Implements(type, typeof(IFloatingPoint<>)))
                isValid = Bind<Func<T, bool>>(ops, "IsValid");
            Identity = Bind<Func<T>>(ops, "One")!();
            IsSupported = true;
            return;
        }

        // Operators the type declares itself.
        add = Operator<Func<T, T, T>>("op_Addition", type, type);
        sub = Operator<Func<T, T, T>>("op_Subtraction", type, type);
        mul = Operator<Func<T, T, T>>("op_Multiply", type, type);
        div = Operator<Func<T, T, T>>("op_Division", type, type);
        mod = Operator<Func<T, T, T>>("op_Modulus", type, type);
        negate = Operator<Func<T, T>>("op_UnaryNegation", type);
        lessThan = Operator<Func<T, T, bool>>("op_LessThan", type, type);
        lessOrEqual = Operator<Func<T, T, bool>>("op_LessThanOrEqual", type, type);
        greaterThan = Operator<Func<T, T, bool>>("op_GreaterThan", type, type);
        greaterOrEqual = Operator<Func<T, T, bool>>("op_GreaterThanOrEqual", type, type);
        scale = Operator<Func<T, float, T>>("op_Multiply", type, typeof(float));
        bool declaresArithmetic = add != null || sub != null || mul != null || div != null;

        var slerp = typeof(MathX).GetMethods(BindingFlags.Public | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == "SlerpUnclamped" && m.GetParameters() is { Length: 3 } p
                && Unref(p[0].ParameterType) == type && Unref(p[1].ParameterType) == type && m.ReturnType == type
                && (Unref(p[2].ParameterType) == typeof(float) || Unref(p[2].ParameterType) == typeof(double)));
        if (slerp != null)
            lerpUnclamped = Compile<Func<T, T, float, T>>(slerp, type, type, typeof(float));

        if (CompositeElement(type, out var element, out var ctor))
        {
            var ops = typeof(CompositeOps<,>).MakeGenericType(type, element);
            ops.GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { ctor });
            bool Has(string flag) => (bool)typeof(Coder<>).MakeGenericType(element).GetProperty(flag)!.GetValue(null)!;
            if (!declaresArithmetic && Has(nameof(SupportsAddSub)))
            {
                add = Bind<Func<T, T, T>>(ops, nameof(Add));
                sub = Bind<Func<T, T, T>>(ops, nameof(Sub));
            }
            if (!declaresArithmetic && Has(nameof(SupportsMul)))
                mul = Bind<Func<T, T, T>>(ops, nameof(Mul));
            if (!declaresArithmetic && Has(nameof(SupportsDiv)))
                div = Bind<Func<T, T, T>>(ops, nameof(Div));
            if (mod == null && !declaresArithmetic && Has(nameof(SupportsMod)))
                mod = Bind<Func<T, T, T>>(ops, nameof(Mod));
            if (negate == null && !declaresArithmetic && Has(nameof(SupportsNegate)))
                negate = Bind<Func<T, T>>(ops, nameof(Negate));
            if (Has(nameof(SupportsAbs)))
                abs = Bind<Func<T, T>>(ops, nameof(Abs));
            if (Has(nameof(SupportsMinMax)))
            {
                min = Bind<Func<T, T, T>>(ops, nameof(Min));
                max = Bind<Func<T, T, T>>(ops, nameof(Max));
            }
            if (Has(nameof(SupportsRepeat)))
                repeat = Bind<Func<T, T, T>>(ops, nameof(Repeat));
            if (Has(nameof(SupportsLerp)))
            {
                lerpUnclamped ??= Bind<Func<T, T, float, T>>(ops, nameof(LerpUnclamped));
                scale = Bind<Func<T, float, T>>(ops, "Scale");
            }
            if (div != null)
                canDivide = Bind<Func<T, T, bool>>(ops, nameof(CanDivide));
            if (Has(nameof(SupportsDistance)))
                leaves = Bind<Func<T, double[]>>(ops, "Leaves");
            if (Has(nameof(SupportsFilterInvalid)))
                isValid = Bind<Func<T, bool>>(ops, "IsValid");
            Identity = Bind<Func<T>>(ops, "One")!();
            IsSupported = true;
        }
        else if (div != null)
        {
            canDivide = static (_, _) => true;
        }

        if (lerpUnclamped == null && add != null && sub != null && scale != null)
            lerpUnclamped = static (a, b, t) => add!(a, scale!(sub!(b, a), t));

        if (StaticValue("Identity") is T identity)
            Identity = identity;
        else if (StaticValue("One") is T one)
            Identity = one;

        IsSupported |= type == typeof(bool) || type == typeof(char) || type.IsEnum || add != null || lessThan != null;
    }

    /// <summary>Adds two values.</summary>
    public static T Add(T a, T b) => Need(add)(a, b);

    /// <summary>Subtracts <paramref name="b"/> from <paramref name="a"/>.</summary>
    public static T Sub(T a, T b) => Need(sub)(a, b);

    /// <summary>Multiplies two values (matrix and quaternion products for those types).</summary>
    public static T Mul(T a, T b) => Need(mul)(a, b);

    /// <summary>Divides <paramref name="a"/> by <paramref name="b"/>; check <see cref="CanDivide"/> first for integers.</summary>
    public static T Div(T a, T b) => Need(div)(a, b);

    /// <summary>The remainder of <paramref name="a"/> divided by <paramref name="b"/>, with the sign of <paramref name="a"/>.</summary>
    public static T Mod(T a, T b) => Need(mod)(a, b);

    /// <summary>The negated value.</summary>
    public static T Negate(T value) => Need(negate)(value);

    /// <summary>The absolute value, per component for vectors.</summary>
    public static T Abs(T value) => Need(abs)(value);

    /// <summary>The smaller value, per component for vectors.</summary>
    public static T Min(T a, T b) => Need(min)(a, b);

    /// <summary>The larger value, per component for vectors.</summary>
    public static T Max(T a, T b) => Need(max)(a, b);

    /// <summary>The value limited to the range <paramref name="min"/> to <paramref name="max"/>, per component.</summary>
    public static T Clamp(T value, T min, T max) => Min(Max(value, min), max);

    /// <summary>Interpolates from <paramref name="a"/> to <paramref name="b"/>, with <paramref name="t"/> limited to 0..1.</summary>
    public static T Lerp(T a, T b, float t) => LerpUnclamped(a, b, float.IsNaN(t) ? t : Math.Clamp(t, 0f, 1f));

    /// <summary>Interpolates from <paramref name="a"/> to <paramref name="b"/>; <paramref name="t"/> outside 0..1 extrapolates.</summary>
    public static T LerpUnclamped(T a, T b, float t) => Need(lerpUnclamped)(a, b, t);

    /// <summary>
    /// Where <paramref name="value"/> lies from <paramref name="from"/> (0) to <paramref name="to"/> (1),
    /// measured along the line between them for vectors. Zero when the two ends are equal.
    /// </summary>
    public static float InverseLerp(T from, T to, T value)
    {
        var f = Need(leaves)(from);
        var t = leaves!(to);
        var v = leaves(value);
        double along = 0, length = 0;
        for (int i = 0; i < f.Length; i++)
        {
            double span = t[i] - f[i];
            along += (v[i] - f[i]) * span;
            length += span * span;
        }
        return length == 0 ? 0f : (float)(along / length);
    }

    /// <summary>The value wrapped into the range 0 to <paramref name="length"/>, per component.</summary>
    public static T Repeat(T value, T length) => Need(repeat)(value, length);

    /// <summary>The distance between two values: the absolute difference, or the Euclidean distance over all components.</summary>
    public static float Distance(T a, T b)
    {
        var x = Need(leaves)(a);
        var y = leaves!(b);
        double sum = 0;
        for (int i = 0; i < x.Length; i++)
            sum += (x[i] - y[i]) * (x[i] - y[i]);
        return (float)Math.Sqrt(sum);
    }

    /// <summary>Whether <paramref name="a"/> is less than <paramref name="b"/>.</summary>
    public static bool LessThan(T a, T b) => Need(lessThan)(a, b);

    /// <summary>Whether <paramref name="a"/> is less than or equal to <paramref name="b"/>.</summary>
    public static bool LessOrEqual(T a, T b) => Need(lessOrEqual)(a, b);

    /// <summary>Whether <paramref name="a"/> is greater than <paramref name="b"/>.</summary>
    public static bool GreaterThan(T a, T b) => Need(greaterThan)(a, b);

    /// <summary>Whether <paramref name="a"/> is greater than or equal to <paramref name="b"/>.</summary>
    public static bool GreaterOrEqual(T a, T b) => Need(greaterOrEqual)(a, b);

    /// <summary>
    /// Whether <paramref name="a"/> / <paramref name="b"/> can be computed: false for an integer
    /// zero divisor (in any component) and for the one signed division that overflows.
    /// </summary>
    public static bool CanDivide(T a, T b) => canDivide != null && canDivide(a, b);

    /// <summary><paramref name="value"/>, or <paramref name="fallback"/> when any component is NaN or infinite.</summary>
    public static T FilterInvalid(T value, T fallback) => isValid == null || isValid(value) ? value : fallback;

    /// <summary>The value with every component multiplied by <paramref name="factor"/>.</summary>
    internal static T Scale(T value, float factor) => Need(scale)(value, factor);

    /// <summary>Whether <see cref="Scale"/> works.</summary>
    internal static bool SupportsScale => scale != null;

    /// <summary>False only for values the type can tell are invalid (NaN or infinite components).</summary>
    internal static bool IsValid(T value) => isValid == null || isValid(value);

    /// <summary>Every scalar inside the value, in field order, as doubles.</summary>
    internal static double[] Leaves(T value) => Need(leaves)(value);

    static D Need<D>(D? operation) where D : Delegate =>
        operation ?? throw new NotSupportedException($"{typeof(T).Name} does not support this operation.");

    static bool Implements(Type type, Type genericInterface) =>
        type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface && i.GetGenericArguments()[0] == type);

    static Type Unref(Type type) => type.IsByRef ? type.GetElementType()! : type;

    static D? Bind<D>(Type ops, string name) where D : Delegate =>
        (D?)ops.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.CreateDelegate(typeof(D));

    static object? StaticValue(string name)
    {
        var type = typeof(T);
        var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
        if (property != null && property.PropertyType == type && property.GetIndexParameters().Length == 0)
            return property.GetValue(null);
        var field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
        return field != null && field.FieldType == type ? field.GetValue(null) : null;
    }

    /// <summary>A static operator of the type with these operand types (by value or by in-reference).</summary>
    static D? Operator<D>(string name, params Type[] operands) where D : Delegate
    {
        var method = typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m =>
            m.Name == name && m.GetParameters().Select(p => Unref(p.ParameterType)).SequenceEqual(operands)
            && m.ReturnType == typeof(D).GetMethod("Invoke")!.ReturnType);
        return method == null ? null : Compile<D>(method, operands);
    }

    static D Compile<D>(MethodInfo method, params Type[] operands) where D : Delegate
    {
        var parameters = operands.Select(Expression.Parameter).ToArray();
        // Widen where the method takes a wider type (a double t for a float one).
        var arguments = method.GetParameters().Select((p, i) => Unref(p.ParameterType) == operands[i]
            ? (Expression)parameters[i] : Expression.Convert(parameters[i], Unref(p.ParameterType)));
        return Expression.Lambda<D>(Expression.Call(method, arguments), parameters).Compile();
    }

    /// <summary>
    /// Whether the type is a struct whose public instance fields all have one supported type, with
    /// a public constructor that takes them in declaration order.
    /// </summary>
    static bool CompositeElement(Type type, out Type element, out ConstructorInfo ctor)
    {
        element = null!;
        ctor = null!;
        if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
            return false;
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
        if (fields.Length < 2 || fields.Any(f => f.FieldType != fields[0].FieldType) || fields[0].FieldType == type)
            return false;
        if (type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Length != 0)
            return false;
        var fieldType = fields[0].FieldType;
        if (!fieldType.IsValueType)
            return false;
        var found = type.GetConstructors().FirstOrDefault(c => c.GetParameters() is var p && p.Length == fields.Length
            && p.All(x => Unref(x.ParameterType) == fieldType));
        if (found == null)
            return false;
        if (!(bool)typeof(Coder<>).MakeGenericType(fieldType).GetProperty(nameof(IsSupported))!.GetValue(null)!)
            return false;
        element = fieldType;
        ctor = found;
        return true;
    }
}

/// <summary>The operations of a primitive number type.</summary>
static class NumberOps<N> where N : INumber<N>
{
    static readonly bool integer = typeof(N).GetInterfaces()
        .Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IBinaryInteger<>));

    public static N One() => N.One;
    public static N Add(N a, N b) => a + b;
    public static N Sub(N a, N b) => a - b;
    public static N Mul(N a, N b) => a * b;
    public static N Div(N a, N b) => a / b;
    public static N Mod(N a, N b) => a % b;
    public static N Negate(N a) => -a;
    public static N Abs(N a) => N.Abs(a);
    public static N Min(N a, N b) => N.Min(a, b);
    public static N Max(N a, N b) => N.Max(a, b);
    public static bool LessThan(N a, N b) => a < b;
    public static bool LessOrEqual(N a, N b) => a <= b;
    public static bool GreaterThan(N a, N b) => a > b;
    public static bool GreaterOrEqual(N a, N b) => a >= b;
    public static bool IsValid(N a) => N.IsFinite(a);
    public static double[] Leaves(N a) => new[] { double.CreateTruncating(a) };

    public static bool CanDivide(N a, N b)
    {
        if (!integer)
            return true;
        if (N.IsZero(b))
            return false;
        // MinValue / -1 does not fit in a signed integer.
        return !(N.IsNegative(a) && N.IsNegative(b) && b == -N.One && a - N.One > a);
    }

    /// <summary>Wraps into 0..length; a zero length gives zero.</summary>
    public static N Repeat(N value, N length)
    {
        if (N.IsZero(length))
            return N.Zero;
        if (integer)
        {
            N r = value % length;
            return N.IsNegative(r) != N.IsNegative(length) && !N.IsZero(r) ? r + length : r;
        }
        return value - N.CreateTruncating(Math.Floor(double.CreateTruncating(value) / double.CreateTruncating(length))) * length;
    }

    public static N LerpUnclamped(N a, N b, float t)
    {
        double x = double.CreateTruncating(a);
        double result = x + (double.CreateTruncating(b) - x) * t;
        return integer ? N.CreateSaturating(Math.Round(result)) : N.CreateTruncating(result);
    }

    public static N Scale(N a, float factor)
    {
        double result = double.CreateTruncating(a) * factor;
        return integer ? N.CreateSaturating(Math.Round(result)) : N.CreateTruncating(result);
    }
}

/// <summary>Component-by-component operations of a composite struct <typeparamref name="T"/> made of <typeparamref name="C"/> fields.</summary>
static class CompositeOps<T, C>
{
    static Func<T, C>[] get = Array.Empty<Func<T, C>>();
    static Func<C[], T> make = null!;

    static void Initialize(ConstructorInfo ctor)
    {
        var fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
        var value = Expression.Parameter(typeof(T));
        get = fields.Select(f => Expression.Lambda<Func<T, C>>(Expression.Field(value, f), value).Compile()).ToArray();
        var parts = Expression.Parameter(typeof(C[]));
        var args = fields.Select((_, i) => (Expression)Expression.ArrayIndex(parts, Expression.Constant(i)));
        make = Expression.Lambda<Func<C[], T>>(Expression.New(ctor, args), parts).Compile();
    }

    static T Map(T a, Func<C, C> f)
    {
        var parts = new C[get.Length];
        for (int i = 0; i < parts.Length; i++)
            parts[i] = f(get[i](a));
        return make(parts);
    }

    static T Zip(T a, T b, Func<C, C, C> f)
    {
        var parts = new C[get.Length];
        for (int i = 0; i < parts.Length; i++)
            parts[i] = f(get[i](a), get[i](b));
        return make(parts);
    }

    static bool All(T a, T b, Func<C, C, bool> f)
    {
        for (int i = 0; i < get.Length; i++)
            if (!f(get[i](a), get[i](b)))
                return false;
        return true;
    }

    public static T One() => Map(default!, _ => Coder<C>.Identity);
    public static T Add(T a, T b) => Zip(a, b, Coder<C>.Add);
    public static T Sub(T a, T b) => Zip(a, b, Coder<C>.Sub);
    public static T Mul(T a, T b) => Zip(a, b, Coder<C>.Mul);
    public static T Div(T a, T b) => Zip(a, b, Coder<C>.Div);
    public static T Mod(T a, T b) => Zip(a, b, Coder<C>.Mod);
    public static T Negate(T a) => Map(a, Coder<C>.Negate);
    public static T Abs(T a) => Map(a, Coder<C>.Abs);
    public static T Min(T a, T b) => Zip(a, b, Coder<C>.Min);
    public static T Max(T a, T b) => Zip(a, b, Coder<C>.Max);
    public static T Repeat(T a, T b) => Zip(a, b, Coder<C>.Repeat);
    public static T LerpUnclamped(T a, T b, float t) => Zip(a, b, (x, y) => Coder<C>.LerpUnclamped(x, y, t));
    public static T Scale(T a, float factor) => Coder<C>.SupportsScale ? Map(a, x => Coder<C>.Scale(x, factor)) : LerpUnclamped(default!, a, factor);
    public static bool CanDivide(T a, T b) => All(a, b, Coder<C>.CanDivide);
    public static bool IsValid(T a) => All(a, a, (x, _) => Coder<C>.IsValid(x));
    public static double[] Leaves(T a) => get.SelectMany(g => Coder<C>.Leaves(g(a))).ToArray();
}
