// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="double"/> components, <c>x, y</c>.</summary>
public readonly struct double2 : IEquatable<double2>, IFormattable
{
    public readonly double x;
    public readonly double y;

    public double2(double x, double y)
    {
        this.x = x;
        this.y = y;
    }

    public static double2 Zero => default;
    public static double2 One => new(1.0, 1.0);
    public static double2 NaN => new(double.NaN, double.NaN);

    public double SqrMagnitude => x * x + y * y;
    public double Magnitude => Math.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public double2 Normalized
    {
        get
        {
            double length = Magnitude;
            return length > 0 && double.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => double.IsNaN(x) || double.IsNaN(y);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public double2 Mask(in bool2 mask, in double2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    // Component-wise; comparisons give one bool per component.
    public static double2 operator +(double2 a, double2 b) => new(a.x + b.x, a.y + b.y);
    public static double2 operator +(double2 a, double b) => new(a.x + b, a.y + b);
    public static double2 operator +(double a, double2 b) => new(a + b.x, a + b.y);
    public static double2 operator -(double2 a, double2 b) => new(a.x - b.x, a.y - b.y);
    public static double2 operator -(double2 a, double b) => new(a.x - b, a.y - b);
    public static double2 operator -(double a, double2 b) => new(a - b.x, a - b.y);
    public static double2 operator *(double2 a, double2 b) => new(a.x * b.x, a.y * b.y);
    public static double2 operator *(double2 a, double b) => new(a.x * b, a.y * b);
    public static double2 operator *(double a, double2 b) => new(a * b.x, a * b.y);
    public static double2 operator /(double2 a, double2 b) => new(a.x / b.x, a.y / b.y);
    public static double2 operator /(double2 a, double b) => new(a.x / b, a.y / b);
    public static double2 operator /(double a, double2 b) => new(a / b.x, a / b.y);
    public static double2 operator %(double2 a, double2 b) => new(a.x % b.x, a.y % b.y);
    public static double2 operator %(double2 a, double b) => new(a.x % b, a.y % b);
    public static double2 operator %(double a, double2 b) => new(a % b.x, a % b.y);
    public static double2 operator -(double2 v) => new(-v.x, -v.y);

    public static bool2 operator <(double2 a, double2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(double2 a, double2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(double2 a, double2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(double2 a, double2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(double2 a, double2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(double2 a, double2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator double2(double3 v) => new(v.x, v.y);
    public static explicit operator double2(double4 v) => new(v.x, v.y);
    public static explicit operator double2(double value) => new(value, value);
    public static implicit operator double2(byte2 v) => new(v.x, v.y);
    public static implicit operator double2(sbyte2 v) => new(v.x, v.y);
    public static implicit operator double2(short2 v) => new(v.x, v.y);
    public static implicit operator double2(ushort2 v) => new(v.x, v.y);
    public static implicit operator double2(int2 v) => new(v.x, v.y);
    public static implicit operator double2(uint2 v) => new(v.x, v.y);
    public static implicit operator double2(long2 v) => new(v.x, v.y);
    public static implicit operator double2(ulong2 v) => new(v.x, v.y);
    public static implicit operator double2(float2 v) => new(v.x, v.y);

    public bool Equals(double2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is double2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y);

    /// <summary>Formats as <c>[x; y]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);

    /// <summary>
    /// Formats as <c>[x; y]</c>, each component with <paramref name="format"/>; a null
    /// provider means the invariant culture. A bad format string throws <see cref="FormatException"/>.
    /// </summary>
    public string ToString(string? format, IFormatProvider? provider)
    {
        provider ??= CultureInfo.InvariantCulture;
        return BracketText.Join(x.ToString(format, provider), y.ToString(format, provider));
    }

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double2 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !double.TryParse(parts[0], style, provider, out double x)
            || !double.TryParse(parts[1], style, provider, out double y))
        {
            return false;
        }
        result = new double2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="double"/> components, <c>x, y, z</c>.</summary>
public readonly struct double3 : IEquatable<double3>, IFormattable
{
    public readonly double x;
    public readonly double y;
    public readonly double z;

    public double3(double x, double y, double z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static double3 Zero => default;
    public static double3 One => new(1.0, 1.0, 1.0);
    public static double3 NaN => new(double.NaN, double.NaN, double.NaN);
    public static double3 Up => new(0.0, 1.0, 0.0);
    public static double3 Forward => new(0.0, 0.0, 1.0);

    public double SqrMagnitude => x * x + y * y + z * z;
    public double Magnitude => Math.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public double3 Normalized
    {
        get
        {
            double length = Magnitude;
            return length > 0 && double.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y) || double.IsInfinity(z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public double3 Mask(in bool3 mask, in double3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    /// <summary>Sine of each component, in radians.</summary>
    public double3 Sin() => new(Math.Sin(x), Math.Sin(y), Math.Sin(z));

    /// <summary>Cosine of each component, in radians.</summary>
    public double3 Cos() => new(Math.Cos(x), Math.Cos(y), Math.Cos(z));

    /// <summary>Tangent of each component, in radians.</summary>
    public double3 Tan() => new(Math.Tan(x), Math.Tan(y), Math.Tan(z));

    /// <summary>Arcsine of each component, in radians; NaN outside -1..1.</summary>
    public double3 Asin() => new(Math.Asin(x), Math.Asin(y), Math.Asin(z));

    /// <summary>Arccosine of each component, in radians; NaN outside -1..1.</summary>
    public double3 Acos() => new(Math.Acos(x), Math.Acos(y), Math.Acos(z));

    /// <summary>Arctangent of each component, in radians.</summary>
    public double3 Atan() => new(Math.Atan(x), Math.Atan(y), Math.Atan(z));

    /// <summary>Square root of each component; NaN for negative ones.</summary>
    public double3 Sqrt() => new(Math.Sqrt(x), Math.Sqrt(y), Math.Sqrt(z));

    /// <summary>e raised to each component.</summary>
    public double3 Exp() => new(Math.Exp(x), Math.Exp(y), Math.Exp(z));

    /// <summary>Natural logarithm of each component.</summary>
    public double3 Log() => new(Math.Log(x), Math.Log(y), Math.Log(z));

    /// <summary>Base-10 logarithm of each component.</summary>
    public double3 Log10() => new(Math.Log10(x), Math.Log10(y), Math.Log10(z));

    /// <summary>Each component rounded down.</summary>
    public double3 Floor() => new(Math.Floor(x), Math.Floor(y), Math.Floor(z));

    /// <summary>Each component rounded up.</summary>
    public double3 Ceil() => new(Math.Ceiling(x), Math.Ceiling(y), Math.Ceiling(z));

    /// <summary>Each component rounded to the nearest integer, halves to even.</summary>
    public double3 Round() => new(Math.Round(x), Math.Round(y), Math.Round(z));

    /// <summary>Each component clamped to 0..1.</summary>
    public double3 Clamp01() => new(Math.Clamp(x, 0.0, 1.0), Math.Clamp(y, 0.0, 1.0), Math.Clamp(z, 0.0, 1.0));

    /// <summary>-1, 0 or 1 per component by its sign; NaN gives 0.</summary>
    public double3 Sign() => new(x > 0 ? 1.0 : x < 0 ? -1.0 : 0.0, y > 0 ? 1.0 : y < 0 ? -1.0 : 0.0, z > 0 ? 1.0 : z < 0 ? -1.0 : 0.0);

    /// <summary>Replaces each NaN component by the matching component of <paramref name="replacement"/>.</summary>
    public double3 FilterNaN(in double3 replacement) => new(double.IsNaN(x) ? replacement.x : x, double.IsNaN(y) ? replacement.y : y, double.IsNaN(z) ? replacement.z : z);

    // Component-wise; comparisons give one bool per component.
    public static double3 operator +(double3 a, double3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static double3 operator +(double3 a, double b) => new(a.x + b, a.y + b, a.z + b);
    public static double3 operator +(double a, double3 b) => new(a + b.x, a + b.y, a + b.z);
    public static double3 operator -(double3 a, double3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static double3 operator -(double3 a, double b) => new(a.x - b, a.y - b, a.z - b);
    public static double3 operator -(double a, double3 b) => new(a - b.x, a - b.y, a - b.z);
    public static double3 operator *(double3 a, double3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static double3 operator *(double3 a, double b) => new(a.x * b, a.y * b, a.z * b);
    public static double3 operator *(double a, double3 b) => new(a * b.x, a * b.y, a * b.z);
    public static double3 operator /(double3 a, double3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static double3 operator /(double3 a, double b) => new(a.x / b, a.y / b, a.z / b);
    public static double3 operator /(double a, double3 b) => new(a / b.x, a / b.y, a / b.z);
    public static double3 operator %(double3 a, double3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static double3 operator %(double3 a, double b) => new(a.x % b, a.y % b, a.z % b);
    public static double3 operator %(double a, double3 b) => new(a % b.x, a % b.y, a % b.z);
    public static double3 operator -(double3 v) => new(-v.x, -v.y, -v.z);

    public static bool3 operator <(double3 a, double3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(double3 a, double3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(double3 a, double3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(double3 a, double3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(double3 a, double3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(double3 a, double3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator double3(double2 v) => new(v.x, v.y, 0.0);
    public static explicit operator double3(double4 v) => new(v.x, v.y, v.z);
    public static explicit operator double3(double value) => new(value, value, value);
    public static implicit operator double3(byte3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(sbyte3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(short3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(ushort3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(int3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(uint3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(long3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(ulong3 v) => new(v.x, v.y, v.z);
    public static implicit operator double3(float3 v) => new(v.x, v.y, v.z);

    public bool Equals(double3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is double3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z);

    /// <summary>Formats as <c>[x; y; z]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);

    /// <summary>
    /// Formats as <c>[x; y; z]</c>, each component with <paramref name="format"/>; a null
    /// provider means the invariant culture. A bad format string throws <see cref="FormatException"/>.
    /// </summary>
    public string ToString(string? format, IFormatProvider? provider)
    {
        provider ??= CultureInfo.InvariantCulture;
        return BracketText.Join(x.ToString(format, provider), y.ToString(format, provider), z.ToString(format, provider));
    }

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double3 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !double.TryParse(parts[0], style, provider, out double x)
            || !double.TryParse(parts[1], style, provider, out double y)
            || !double.TryParse(parts[2], style, provider, out double z))
        {
            return false;
        }
        result = new double3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="double"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct double4 : IEquatable<double4>, IFormattable
{
    public readonly double x;
    public readonly double y;
    public readonly double z;
    public readonly double w;

    public double4(double x, double y, double z, double w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static double4 Zero => default;
    public static double4 One => new(1.0, 1.0, 1.0, 1.0);
    public static double4 NaN => new(double.NaN, double.NaN, double.NaN, double.NaN);

    public double SqrMagnitude => x * x + y * y + z * z + w * w;
    public double Magnitude => Math.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public double4 Normalized
    {
        get
        {
            double length = Magnitude;
            return length > 0 && double.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z) || double.IsNaN(w);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y) || double.IsInfinity(z) || double.IsInfinity(w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public double4 Mask(in bool4 mask, in double4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    // Component-wise; comparisons give one bool per component.
    public static double4 operator +(double4 a, double4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static double4 operator +(double4 a, double b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static double4 operator +(double a, double4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static double4 operator -(double4 a, double4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static double4 operator -(double4 a, double b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static double4 operator -(double a, double4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static double4 operator *(double4 a, double4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static double4 operator *(double4 a, double b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static double4 operator *(double a, double4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static double4 operator /(double4 a, double4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static double4 operator /(double4 a, double b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static double4 operator /(double a, double4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static double4 operator %(double4 a, double4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static double4 operator %(double4 a, double b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static double4 operator %(double a, double4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);
    public static double4 operator -(double4 v) => new(-v.x, -v.y, -v.z, -v.w);

    public static bool4 operator <(double4 a, double4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(double4 a, double4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(double4 a, double4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(double4 a, double4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(double4 a, double4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(double4 a, double4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator double4(double2 v) => new(v.x, v.y, 0.0, 0.0);
    public static implicit operator double4(double3 v) => new(v.x, v.y, v.z, 0.0);
    public static explicit operator double4(double value) => new(value, value, value, value);
    public static implicit operator double4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(sbyte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(short4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(int4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(uint4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(long4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(ulong4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator double4(float4 v) => new(v.x, v.y, v.z, v.w);

    public bool Equals(double4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is double4 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z, w);

    /// <summary>Formats as <c>[x; y; z; w]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);

    /// <summary>
    /// Formats as <c>[x; y; z; w]</c>, each component with <paramref name="format"/>; a null
    /// provider means the invariant culture. A bad format string throws <see cref="FormatException"/>.
    /// </summary>
    public string ToString(string? format, IFormatProvider? provider)
    {
        provider ??= CultureInfo.InvariantCulture;
        return BracketText.Join(x.ToString(format, provider), y.ToString(format, provider), z.ToString(format, provider), w.ToString(format, provider));
    }

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double4 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !double.TryParse(parts[0], style, provider, out double x)
            || !double.TryParse(parts[1], style, provider, out double y)
            || !double.TryParse(parts[2], style, provider, out double z)
            || !double.TryParse(parts[3], style, provider, out double w))
        {
            return false;
        }
        result = new double4(x, y, z, w);
        return true;
    }
}
