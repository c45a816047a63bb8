// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;

namespace Elements.Core;

/// <summary>
/// Math helpers for scalars, vectors, quaternions and colors. Vector and color overloads work
/// component by component unless they say otherwise. Value parameters are declared <c>in</c>, so
/// callers may pass them plainly or by reference.
/// </summary>
/// <remarks>
/// This file holds the scalar functions; vectors, colors and quaternions, interpolation, easing,
/// noise and geometry are in the other MathX files.
/// </remarks>
public static partial class MathX
{
    /// <summary>π as a float.</summary>
    public const float PI = MathF.PI;

    /// <summary>Multiply degrees by this to get radians.</summary>
    public const float Deg2Rad = MathF.PI / 180f;

    /// <summary>Multiply radians by this to get degrees.</summary>
    public const float Rad2Deg = 180f / MathF.PI;

    // Trigonometry, exponentials and roots, in radians.

    public static float Sin(in float a) => MathF.Sin(a);
    public static double Sin(in double a) => Math.Sin(a);
    public static float Cos(in float a) => MathF.Cos(a);
    public static double Cos(in double a) => Math.Cos(a);
    public static float Tan(in float a) => MathF.Tan(a);
    public static double Tan(in double a) => Math.Tan(a);
    public static float Asin(in float a) => MathF.Asin(a);
    public static double Asin(in double a) => Math.Asin(a);
    public static float Acos(in float a) => MathF.Acos(a);
    public static double Acos(in double a) => Math.Acos(a);
    public static float Atan(in float a) => MathF.Atan(a);
    public static double Atan(in double a) => Math.Atan(a);

    /// <summary>The angle of the point (<paramref name="x"/>, <paramref name="y"/>) from the +x axis, in -π..π.</summary>
    public static float Atan2(in float y, in float x) => MathF.Atan2(y, x);

    /// <inheritdoc cref="Atan2(in float, in float)"/>
    public static double Atan2(in double y, in double x) => Math.Atan2(y, x);

    public static float Exp(in float a) => MathF.Exp(a);
    public static double Exp(in double a) => Math.Exp(a);

    /// <summary>The natural logarithm.</summary>
    public static float Log(in float a) => MathF.Log(a);

    /// <summary>The natural logarithm.</summary>
    public static double Log(in double a) => Math.Log(a);

    /// <summary>The logarithm of <paramref name="a"/> in base <paramref name="newBase"/>.</summary>
    public static float Log(in float a, in float newBase) => MathF.Log(a, newBase);

    /// <summary>The logarithm of <paramref name="a"/> in base <paramref name="newBase"/>.</summary>
    public static double Log(in double a, in double newBase) => Math.Log(a, newBase);

    public static float Log10(in float a) => MathF.Log10(a);
    public static double Log10(in double a) => Math.Log10(a);
    public static float Sqrt(in float a) => MathF.Sqrt(a);
    public static double Sqrt(in double a) => Math.Sqrt(a);
    public static float Pow(in float a, in float power) => MathF.Pow(a, power);
    public static double Pow(in double a, in double power) => Math.Pow(a, power);

    // Rounding. Round uses banker's rounding (halves go to the even neighbour).

    public static float Ceil(in float a) => MathF.Ceiling(a);
    public static double Ceil(in double a) => Math.Ceiling(a);
    public static float Floor(in float a) => MathF.Floor(a);
    public static double Floor(in double a) => Math.Floor(a);
    public static float Round(in float a) => MathF.Round(a);
    public static double Round(in double a) => Math.Round(a);

    /// <summary>Rounds up to an int; values out of the int range saturate and NaN gives 0.</summary>
    public static int CeilToInt(in float a) => (int)MathF.Ceiling(a);

    /// <inheritdoc cref="CeilToInt(in float)"/>
    public static int CeilToInt(in double a) => (int)Math.Ceiling(a);

    /// <summary>Rounds down to an int; values out of the int range saturate and NaN gives 0.</summary>
    public static int FloorToInt(in float a) => (int)MathF.Floor(a);

    /// <inheritdoc cref="FloorToInt(in float)"/>
    public static int FloorToInt(in double a) => (int)Math.Floor(a);

    /// <summary>Rounds to the nearest int (halves to even); values out of the int range saturate and NaN gives 0.</summary>
    public static int RoundToInt(in float a) => (int)MathF.Round(a);

    /// <inheritdoc cref="RoundToInt(in float)"/>
    public static int RoundToInt(in double a) => (int)Math.Round(a);

    /// <summary>
    /// The float-to-int conversion of older runtimes: truncation toward zero, but NaN and values
    /// outside the int range all give <see cref="int.MinValue"/> instead of saturating.
    /// </summary>
    public static int LegacyCastToInt(in float a) => LegacyCastToInt((double)a);

    /// <inheritdoc cref="LegacyCastToInt(in float)"/>
    public static int LegacyCastToInt(in double a) => a > -2147483649.0 && a < 2147483648.0 ? (int)a : int.MinValue;

    /// <summary><see cref="CeilToInt(in float)"/> with the out-of-range rule of <see cref="LegacyCastToInt(in float)"/>.</summary>
    public static int LegacyCeilToInt(in float a) => LegacyCastToInt(MathF.Ceiling(a));

    /// <inheritdoc cref="LegacyCeilToInt(in float)"/>
    public static int LegacyCeilToInt(in double a) => LegacyCastToInt(Math.Ceiling(a));

    /// <summary><see cref="FloorToInt(in float)"/> with the out-of-range rule of <see cref="LegacyCastToInt(in float)"/>.</summary>
    public static int LegacyFloorToInt(in float a) => LegacyCastToInt(MathF.Floor(a));

    /// <inheritdoc cref="LegacyFloorToInt(in float)"/>
    public static int LegacyFloorToInt(in double a) => LegacyCastToInt(Math.Floor(a));

    /// <summary><see cref="RoundToInt(in float)"/> with the out-of-range rule of <see cref="LegacyCastToInt(in float)"/>.</summary>
    public static int LegacyRoundToInt(in float a) => LegacyCastToInt(MathF.Round(a));

    /// <inheritdoc cref="LegacyRoundToInt(in float)"/>
    public static int LegacyRoundToInt(in double a) => LegacyCastToInt(Math.Round(a));

    // Ranges and comparisons.

    public static int Min(in int a, in int b) => Math.Min(a, b);
    public static int Max(in int a, in int b) => Math.Max(a, b);

    /// <summary>The value limited to <paramref name="min"/>..<paramref name="max"/>; when min &gt; max, max wins.</summary>
    public static int Clamp(in int value, in int min, in int max) => Math.Min(Math.Max(value, min), max);

    /// <summary>The value limited to 0..1; NaN stays NaN.</summary>
    public static float Clamp01(in float a) => a < 0f ? 0f : a > 1f ? 1f : a;

    /// <inheritdoc cref="Clamp01(in float)"/>
    public static double Clamp01(in double a) => a < 0.0 ? 0.0 : a > 1.0 ? 1.0 : a;

    /// <summary>-1, 0 or 1 by the sign of the value; NaN gives NaN.</summary>
    public static float Sign(in float a) => a > 0f ? 1f : a < 0f ? -1f : a;

    /// <inheritdoc cref="Sign(in float)"/>
    public static double Sign(in double a) => a > 0.0 ? 1.0 : a < 0.0 ? -1.0 : a;

    /// <summary>-1, 0 or 1 by the sign of the value.</summary>
    public static int Sign(in int a) => Math.Sign(a);

    /// <inheritdoc cref="Sign(in int)"/>
    public static long Sign(in long a) => Math.Sign(a);

    /// <summary>The value, or <paramref name="replacement"/> when it is NaN.</summary>
    public static float FilterNaN(in float a, in float replacement = 0f) => float.IsNaN(a) ? replacement : a;

    /// <inheritdoc cref="FilterNaN(in float, in float)"/>
    public static double FilterNaN(in double a, in double replacement = 0.0) => double.IsNaN(a) ? replacement : a;

    /// <summary>False for NaN and the infinities.</summary>
    public static bool IsValid(in float a) => float.IsFinite(a);

    /// <summary>Whether two values differ by at most <paramref name="epsilon"/>.</summary>
    public static bool Approximately(in float a, in float b, in float epsilon = 1e-6f) => MathF.Abs(a - b) <= epsilon;

    /// <inheritdoc cref="Approximately(in float, in float, in float)"/>
    public static bool Approximately(in double a, in double b, in double epsilon = 1e-9) => Math.Abs(a - b) <= epsilon;

    /// <summary>Whether <paramref name="value"/> lies in <paramref name="min"/>..<paramref name="max"/>, ends included.</summary>
    public static bool IsBetween(in int value, in int min, in int max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in long value, in long min, in long max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in uint value, in uint min, in uint max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in ulong value, in ulong min, in ulong max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in float value, in float min, in float max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in double value, in double min, in double max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in DateTime value, in DateTime min, in DateTime max) => value >= min && value <= max;

    /// <inheritdoc cref="IsBetween(in int, in int, in int)"/>
    public static bool IsBetween(in TimeSpan value, in TimeSpan min, in TimeSpan max) => value >= min && value <= max;

    /// <summary>
    /// <see cref="IsBetween(in int, in int, in int)"/> for any type that has an IsBetween overload
    /// here, or whose values compare with &lt; and &gt; to a single bool.
    /// </summary>
    public static bool IsBetween<T>(T value, in T min, in T max) => BetweenTest<T>.Test(value, min, max);

    static class BetweenTest<T>
    {
        public static readonly Func<T, T, T, bool> Test = Build();

        static Func<T, T, T, bool> Build()
        {
            var method = typeof(MathX).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .FirstOrDefault(m => m.Name == nameof(IsBetween) && !m.IsGenericMethodDefinition
                    && m.GetParameters().All(p => (p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType) == typeof(T)));
            if (method != null)
            {
                var parameters = new[] { Expression.Parameter(typeof(T)), Expression.Parameter(typeof(T)), Expression.Parameter(typeof(T)) };
                return Expression.Lambda<Func<T, T, T, bool>>(Expression.Call(method, parameters), parameters).Compile();
            }
            if (Coder<T>.SupportsComparison)
                return static (v, low, high) => Coder<T>.GreaterOrEqual(v, low) && Coder<T>.LessOrEqual(v, high);
            return static (_, _, _) => throw new NotSupportedException($"IsBetween does not support {typeof(T).Name}.");
        }
    }

    /// <summary>The mean of two values.</summary>
    public static float Average(in float a, in float b) => (a + b) * 0.5f;

    /// <inheritdoc cref="Average(in float, in float)"/>
    public static double Average(in double a, in double b) => (a + b) * 0.5;

    /// <summary>The absolute difference.</summary>
    public static float Distance(in float a, in float b) => MathF.Abs(a - b);

    /// <inheritdoc cref="Distance(in float, in float)"/>
    public static double Distance(in double a, in double b) => Math.Abs(a - b);

    /// <summary>Linear interpolation from <paramref name="a"/> to <paramref name="b"/>; <paramref name="t"/> outside 0..1 extrapolates.</summary>
    public static float LerpUnclamped(in float a, in float b, in float t) => a + (b - a) * t;

    /// <inheritdoc cref="LerpUnclamped(in float, in float, in float)"/>
    public static double LerpUnclamped(in double a, in double b, in double t) => a + (b - a) * t;

    /// <summary>Where <paramref name="value"/> lies from <paramref name="from"/> (0) to <paramref name="to"/> (1), without clamping; 0 when the two ends are equal.</summary>
    public static float InverseLerp(in float from, in float to, in float value) => from == to ? 0f : (value - from) / (to - from);

    /// <inheritdoc cref="InverseLerp(in float, in float, in float)"/>
    public static double InverseLerp(in double from, in double to, in double value) => from == to ? 0.0 : (value - from) / (to - from);

    /// <summary>
    /// Wraps the value into 0..<paramref name="length"/> with period <paramref name="length"/>:
    /// 2.3 with length 1 gives 0.3 and -0.25 gives 0.75.
    /// </summary>
    public static float Repeat(in float value, in float length) => value - MathF.Floor(value / length) * length;

    /// <inheritdoc cref="Repeat(in float, in float)"/>
    public static double Repeat(this in double value, in double length) => value - Math.Floor(value / length) * length;

    /// <summary>
    /// Bounces the value back and forth between 0 and <paramref name="length"/>: it rises from 0 to
    /// length, falls back to 0, and so on. A length of zero (or less, for signed types) gives 0,
    /// so the result is always defined.
    /// </summary>
    public static float PingPongSafe(in float value, in float length)
    {
        if (!(length > 0f))
            return 0f;
        float t = Repeat(value, length * 2f);
        return length - MathF.Abs(t - length);
    }

    /// <inheritdoc cref="PingPongSafe(in float, in float)"/>
    public static double PingPongSafe(in double value, in double length)
    {
        if (!(length > 0.0))
            return 0.0;
        double t = Repeat(value, length * 2.0);
        return length - Math.Abs(t - length);
    }

    /// <inheritdoc cref="PingPongSafe(in float, in float)"/>
    public static int PingPongSafe(in int value, in int length) => (int)PingPongSafe((long)value, (long)length);

    /// <inheritdoc cref="PingPongSafe(in float, in float)"/>
    public static long PingPongSafe(in long value, in long length)
    {
        if (length <= 0)
            return 0;
        // The period is 2 * length; Int128 keeps it from overflowing for large lengths.
        Int128 period = (Int128)length * 2;
        Int128 t = value % period;
        if (t < 0)
            t += period;
        return (long)(t <= length ? t : period - t);
    }

    /// <inheritdoc cref="PingPongSafe(in float, in float)"/>
    public static uint PingPongSafe(in uint value, in uint length) => (uint)PingPongSafe((ulong)value, (ulong)length);

    /// <inheritdoc cref="PingPongSafe(in float, in float)"/>
    public static ulong PingPongSafe(in ulong value, in ulong length)
    {
        if (length == 0)
            return 0;
        UInt128 period = (UInt128)length * 2;
        UInt128 t = value % period;
        return (ulong)(t <= length ? t : period - t);
    }

    /// <summary>Maps <paramref name="value"/> from <paramref name="inMin"/>..<paramref name="inMax"/> to <paramref name="outMin"/>..<paramref name="outMax"/>, without clamping.</summary>
    public static float Remap(this in float value, in float inMin, in float inMax, in float outMin, in float outMax) =>
        outMin + (value - inMin) / (inMax - inMin) * (outMax - outMin);

    /// <inheritdoc cref="Remap(in float, in float, in float, in float, in float)"/>
    public static double Remap(this in double value, in double inMin, in double inMax, in double outMin, in double outMax) =>
        outMin + (value - inMin) / (inMax - inMin) * (outMax - outMin);

    /// <summary>Maps -1..1 to 0..1.</summary>
    public static float Remap11_01(this in float value) => (value + 1f) * 0.5f;

    /// <inheritdoc cref="Remap11_01(in float)"/>
    public static double Remap11_01(this in double value) => (value + 1.0) * 0.5;

    // Integer helpers.

    /// <summary>The greatest common divisor, always zero or positive.</summary>
    public static long GreatestCommonDivisor(long a, long b)
    {
        ulong x = a < 0 ? (ulong)-(a + 1) + 1 : (ulong)a;
        ulong y = b < 0 ? (ulong)-(b + 1) + 1 : (ulong)b;
        while (y != 0)
            (x, y) = (y, x % y);
        return (long)x;
    }

    /// <summary>The least common multiple, always zero or positive; zero when either is zero.</summary>
    public static long LeastCommonMultiple(long a, long b)
    {
        if (a == 0 || b == 0)
            return 0;
        return Math.Abs(a / GreatestCommonDivisor(a, b) * b);
    }

    /// <summary>n! as a float; negative n gives NaN and large n gives infinity.</summary>
    public static float FactorialFloat(int n) => (float)FactorialDouble(n);

    /// <summary>n! as a double; negative n gives NaN and n above 170 gives infinity.</summary>
    public static double FactorialDouble(int n)
    {
        if (n < 0)
            return double.NaN;
        double result = 1.0;
        for (int i = 2; i <= n && !double.IsInfinity(result); i++)
            result *= i;
        return result;
    }

    /// <summary>The bits rotated left by <paramref name="count"/> (taken modulo the bit width).</summary>
    public static int RotateLeft(int value, int count) => (int)BitOperations.RotateLeft((uint)value, count);

    /// <inheritdoc cref="RotateLeft(int, int)"/>
    public static long RotateLeft(long value, int count) => (long)BitOperations.RotateLeft((ulong)value, count);

    /// <inheritdoc cref="RotateLeft(int, int)"/>
    public static uint RotateLeft(uint value, int count) => BitOperations.RotateLeft(value, count);

    /// <inheritdoc cref="RotateLeft(int, int)"/>
    public static ulong RotateLeft(ulong value, int count) => BitOperations.RotateLeft(value, count);

    /// <summary>The bits rotated right by <paramref name="count"/> (taken modulo the bit width).</summary>
    public static int RotateRight(int value, int count) => (int)BitOperations.RotateRight((uint)value, count);

    /// <inheritdoc cref="RotateRight(int, int)"/>
    public static long RotateRight(long value, int count) => (long)BitOperations.RotateRight((ulong)value, count);

    /// <inheritdoc cref="RotateRight(int, int)"/>
    public static uint RotateRight(uint value, int count) => BitOperations.RotateRight(value, count);

    /// <inheritdoc cref="RotateRight(int, int)"/>
    public static ulong RotateRight(ulong value, int count) => BitOperations.RotateRight(value, count);

    /// <summary>The components rotated toward higher indices: (x, y, z) becomes (z, x, y) for a count of 1.</summary>
    public static bool2 RotateLeft(bool2 value, int count) => (count & 1) == 0 ? value : new bool2(value.y, value.x);

    /// <inheritdoc cref="RotateLeft(bool2, int)"/>
    public static bool3 RotateLeft(bool3 value, int count)
    {
        for (int i = Mod(count, 3); i > 0; i--)
            value = new bool3(value.z, value.x, value.y);
        return value;
    }

    /// <inheritdoc cref="RotateLeft(bool2, int)"/>
    public static bool4 RotateLeft(bool4 value, int count)
    {
        for (int i = Mod(count, 4); i > 0; i--)
            value = new bool4(value.w, value.x, value.y, value.z);
        return value;
    }

    /// <summary>The components rotated toward lower indices: (x, y, z) becomes (y, z, x) for a count of 1.</summary>
    public static bool2 RotateRight(bool2 value, int count) => RotateLeft(value, -(count % 2));

    /// <inheritdoc cref="RotateRight(bool2, int)"/>
    public static bool3 RotateRight(bool3 value, int count) => RotateLeft(value, -(count % 3));

    /// <inheritdoc cref="RotateRight(bool2, int)"/>
    public static bool4 RotateRight(bool4 value, int count) => RotateLeft(value, -(count % 4));

    static int Mod(int value, int length) => ((value % length) + length) % length;

    // Shaping functions for values in 0..1.

    /// <summary>The smooth 0..1 step 3t² - 2t³, with t clamped to 0..1.</summary>
    public static float SmoothStep(in float t)
    {
        float x = Clamp01(t);
        return x * x * (3f - 2f * x);
    }

    /// <inheritdoc cref="SmoothStep(in float)"/>
    public static double SmoothStep(in double t)
    {
        double x = Clamp01(t);
        return x * x * (3.0 - 2.0 * x);
    }

    /// <summary>The smoother 0..1 step 6t⁵ - 15t⁴ + 10t³, with t clamped to 0..1.</summary>
    public static float SmootherStep(in float t)
    {
        float x = Clamp01(t);
        return x * x * x * (x * (x * 6f - 15f) + 10f);
    }

    /// <inheritdoc cref="SmootherStep(in float)"/>
    public static double SmootherStep(in double t)
    {
        double x = Clamp01(t);
        return x * x * x * (x * (x * 6.0 - 15.0) + 10.0);
    }

    /// <summary>A half cosine wave from 0 to 1: (1 - cos(πt)) / 2, with t clamped to 0..1.</summary>
    public static float SinShape(in float t) => (1f - MathF.Cos(Clamp01(t) * MathF.PI)) * 0.5f;

    /// <inheritdoc cref="SinShape(in float)"/>
    public static double SinShape(in double t) => (1.0 - Math.Cos(Clamp01(t) * Math.PI)) * 0.5;

    /// <summary>
    /// The logistic curve 1 / (1 + e^(-<paramref name="steepness"/>·x)): 0.5 at x = 0, tending
    /// to 0 and 1 on either side, steeper for a larger steepness.
    /// </summary>
    public static float Sigmoid(in float x, in float steepness) => 1f / (1f + MathF.Exp(-steepness * x));

    /// <inheritdoc cref="Sigmoid(in float, in float)"/>
    public static double Sigmoid(in double x, in double steepness) => 1.0 / (1.0 + Math.Exp(-steepness * x));

    /// <summary>
    /// A curve through 0, 0.5 and 1 that is symmetric about its midpoint: each half is a power
    /// curve, so a power above 1 eases in and out and a power below 1 does the opposite.
    /// t is clamped to 0..1.
    /// </summary>
    public static float SymmetricPowShape(in float t, in float power)
    {
        float x = Clamp01(t);
        return x < 0.5f ? 0.5f * MathF.Pow(2f * x, power) : 1f - 0.5f * MathF.Pow(2f - 2f * x, power);
    }

    /// <inheritdoc cref="SymmetricPowShape(in float, in float)"/>
    public static double SymmetricPowShape(in double t, in double power)
    {
        double x = Clamp01(t);
        return x < 0.5 ? 0.5 * Math.Pow(2.0 * x, power) : 1.0 - 0.5 * Math.Pow(2.0 - 2.0 * x, power);
    }
}
