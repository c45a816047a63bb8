// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="ushort"/> components, <c>x, y</c>.</summary>
public readonly struct ushort2 : IEquatable<ushort2>, IFormattable
{
    public readonly ushort x;
    public readonly ushort y;

    public ushort2(ushort x, ushort y)
    {
        this.x = x;
        this.y = y;
    }

    public static ushort2 Zero => default;
    public static ushort2 One => new(1, 1);
    public static ushort2 MinValue => new(ushort.MinValue, ushort.MinValue);
    public static ushort2 MaxValue => new(ushort.MaxValue, ushort.MaxValue);

    // Component-wise, with C# ushort arithmetic: results wrap round and division by zero throws.
    public static ushort2 operator +(ushort2 a, ushort2 b) => new((ushort)(a.x + b.x), (ushort)(a.y + b.y));
    public static ushort2 operator +(ushort2 a, ushort b) => new((ushort)(a.x + b), (ushort)(a.y + b));
    public static ushort2 operator +(ushort a, ushort2 b) => new((ushort)(a + b.x), (ushort)(a + b.y));
    public static ushort2 operator -(ushort2 a, ushort2 b) => new((ushort)(a.x - b.x), (ushort)(a.y - b.y));
    public static ushort2 operator -(ushort2 a, ushort b) => new((ushort)(a.x - b), (ushort)(a.y - b));
    public static ushort2 operator -(ushort a, ushort2 b) => new((ushort)(a - b.x), (ushort)(a - b.y));
    public static ushort2 operator *(ushort2 a, ushort2 b) => new((ushort)(a.x * b.x), (ushort)(a.y * b.y));
    public static ushort2 operator *(ushort2 a, ushort b) => new((ushort)(a.x * b), (ushort)(a.y * b));
    public static ushort2 operator *(ushort a, ushort2 b) => new((ushort)(a * b.x), (ushort)(a * b.y));
    public static ushort2 operator /(ushort2 a, ushort2 b) => new((ushort)(a.x / b.x), (ushort)(a.y / b.y));
    public static ushort2 operator /(ushort2 a, ushort b) => new((ushort)(a.x / b), (ushort)(a.y / b));
    public static ushort2 operator /(ushort a, ushort2 b) => new((ushort)(a / b.x), (ushort)(a / b.y));
    public static ushort2 operator %(ushort2 a, ushort2 b) => new((ushort)(a.x % b.x), (ushort)(a.y % b.y));
    public static ushort2 operator %(ushort2 a, ushort b) => new((ushort)(a.x % b), (ushort)(a.y % b));
    public static ushort2 operator %(ushort a, ushort2 b) => new((ushort)(a % b.x), (ushort)(a % b.y));

    public static ushort2 operator &(ushort2 a, ushort2 b) => new((ushort)(a.x & b.x), (ushort)(a.y & b.y));
    public static ushort2 operator |(ushort2 a, ushort2 b) => new((ushort)(a.x | b.x), (ushort)(a.y | b.y));
    public static ushort2 operator ^(ushort2 a, ushort2 b) => new((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y));
    public static ushort2 operator ~(ushort2 v) => new((ushort)(~v.x), (ushort)(~v.y));
    public static ushort2 operator <<(ushort2 v, int count) => new((ushort)(v.x << count), (ushort)(v.y << count));
    public static ushort2 operator >>(ushort2 v, int count) => new((ushort)(v.x >> count), (ushort)(v.y >> count));

    public static bool2 operator <(ushort2 a, ushort2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(ushort2 a, ushort2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(ushort2 a, ushort2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(ushort2 a, ushort2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(ushort2 a, ushort2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(ushort2 a, ushort2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator ushort2(ushort3 v) => new(v.x, v.y);
    public static explicit operator ushort2(ushort4 v) => new(v.x, v.y);
    public static explicit operator ushort2(ushort value) => new(value, value);
    public static implicit operator ushort2(byte2 v) => new(v.x, v.y);
    public static explicit operator ushort2(sbyte2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(short2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(int2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(uint2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(long2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(ulong2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(float2 v) => new((ushort)v.x, (ushort)v.y);
    public static explicit operator ushort2(double2 v) => new((ushort)v.x, (ushort)v.y);

    public bool Equals(ushort2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is ushort2 other && Equals(other);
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
    public static bool TryParse(string? s, out ushort2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ushort2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !ushort.TryParse(parts[0], style, provider, out ushort x)
            || !ushort.TryParse(parts[1], style, provider, out ushort y))
        {
            return false;
        }
        result = new ushort2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="ushort"/> components, <c>x, y, z</c>.</summary>
public readonly struct ushort3 : IEquatable<ushort3>, IFormattable
{
    public readonly ushort x;
    public readonly ushort y;
    public readonly ushort z;

    public ushort3(ushort x, ushort y, ushort z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static ushort3 Zero => default;
    public static ushort3 One => new(1, 1, 1);
    public static ushort3 MinValue => new(ushort.MinValue, ushort.MinValue, ushort.MinValue);
    public static ushort3 MaxValue => new(ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);

    // Component-wise, with C# ushort arithmetic: results wrap round and division by zero throws.
    public static ushort3 operator +(ushort3 a, ushort3 b) => new((ushort)(a.x + b.x), (ushort)(a.y + b.y), (ushort)(a.z + b.z));
    public static ushort3 operator +(ushort3 a, ushort b) => new((ushort)(a.x + b), (ushort)(a.y + b), (ushort)(a.z + b));
    public static ushort3 operator +(ushort a, ushort3 b) => new((ushort)(a + b.x), (ushort)(a + b.y), (ushort)(a + b.z));
    public static ushort3 operator -(ushort3 a, ushort3 b) => new((ushort)(a.x - b.x), (ushort)(a.y - b.y), (ushort)(a.z - b.z));
    public static ushort3 operator -(ushort3 a, ushort b) => new((ushort)(a.x - b), (ushort)(a.y - b), (ushort)(a.z - b));
    public static ushort3 operator -(ushort a, ushort3 b) => new((ushort)(a - b.x), (ushort)(a - b.y), (ushort)(a - b.z));
    public static ushort3 operator *(ushort3 a, ushort3 b) => new((ushort)(a.x * b.x), (ushort)(a.y * b.y), (ushort)(a.z * b.z));
    public static ushort3 operator *(ushort3 a, ushort b) => new((ushort)(a.x * b), (ushort)(a.y * b), (ushort)(a.z * b));
    public static ushort3 operator *(ushort a, ushort3 b) => new((ushort)(a * b.x), (ushort)(a * b.y), (ushort)(a * b.z));
    public static ushort3 operator /(ushort3 a, ushort3 b) => new((ushort)(a.x / b.x), (ushort)(a.y / b.y), (ushort)(a.z / b.z));
    public static ushort3 operator /(ushort3 a, ushort b) => new((ushort)(a.x / b), (ushort)(a.y / b), (ushort)(a.z / b));
    public static ushort3 operator /(ushort a, ushort3 b) => new((ushort)(a / b.x), (ushort)(a / b.y), (ushort)(a / b.z));
    public static ushort3 operator %(ushort3 a, ushort3 b) => new((ushort)(a.x % b.x), (ushort)(a.y % b.y), (ushort)(a.z % b.z));
    public static ushort3 operator %(ushort3 a, ushort b) => new((ushort)(a.x % b), (ushort)(a.y % b), (ushort)(a.z % b));
    public static ushort3 operator %(ushort a, ushort3 b) => new((ushort)(a % b.x), (ushort)(a % b.y), (ushort)(a % b.z));

    public static ushort3 operator &(ushort3 a, ushort3 b) => new((ushort)(a.x & b.x), (ushort)(a.y & b.y), (ushort)(a.z & b.z));
    public static ushort3 operator |(ushort3 a, ushort3 b) => new((ushort)(a.x | b.x), (ushort)(a.y | b.y), (ushort)(a.z | b.z));
    public static ushort3 operator ^(ushort3 a, ushort3 b) => new((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y), (ushort)(a.z ^ b.z));
    public static ushort3 operator ~(ushort3 v) => new((ushort)(~v.x), (ushort)(~v.y), (ushort)(~v.z));
    public static ushort3 operator <<(ushort3 v, int count) => new((ushort)(v.x << count), (ushort)(v.y << count), (ushort)(v.z << count));
    public static ushort3 operator >>(ushort3 v, int count) => new((ushort)(v.x >> count), (ushort)(v.y >> count), (ushort)(v.z >> count));

    public static bool3 operator <(ushort3 a, ushort3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(ushort3 a, ushort3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(ushort3 a, ushort3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(ushort3 a, ushort3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(ushort3 a, ushort3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(ushort3 a, ushort3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator ushort3(ushort2 v) => new(v.x, v.y, 0);
    public static explicit operator ushort3(ushort4 v) => new(v.x, v.y, v.z);
    public static explicit operator ushort3(ushort value) => new(value, value, value);
    public static implicit operator ushort3(byte3 v) => new(v.x, v.y, v.z);
    public static explicit operator ushort3(sbyte3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(short3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(int3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(uint3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(long3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(ulong3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(float3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);
    public static explicit operator ushort3(double3 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z);

    public bool Equals(ushort3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is ushort3 other && Equals(other);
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
    public static bool TryParse(string? s, out ushort3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ushort3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !ushort.TryParse(parts[0], style, provider, out ushort x)
            || !ushort.TryParse(parts[1], style, provider, out ushort y)
            || !ushort.TryParse(parts[2], style, provider, out ushort z))
        {
            return false;
        }
        result = new ushort3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="ushort"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct ushort4 : IEquatable<ushort4>, IFormattable
{
    public readonly ushort x;
    public readonly ushort y;
    public readonly ushort z;
    public readonly ushort w;

    public ushort4(ushort x, ushort y, ushort z, ushort w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static ushort4 Zero => default;
    public static ushort4 One => new(1, 1, 1, 1);
    public static ushort4 MinValue => new(ushort.MinValue, ushort.MinValue, ushort.MinValue, ushort.MinValue);
    public static ushort4 MaxValue => new(ushort.MaxValue, ushort.MaxValue, ushort.MaxValue, ushort.MaxValue);

    // Component-wise, with C# ushort arithmetic: results wrap round and division by zero throws.
    public static ushort4 operator +(ushort4 a, ushort4 b) => new((ushort)(a.x + b.x), (ushort)(a.y + b.y), (ushort)(a.z + b.z), (ushort)(a.w + b.w));
    public static ushort4 operator +(ushort4 a, ushort b) => new((ushort)(a.x + b), (ushort)(a.y + b), (ushort)(a.z + b), (ushort)(a.w + b));
    public static ushort4 operator +(ushort a, ushort4 b) => new((ushort)(a + b.x), (ushort)(a + b.y), (ushort)(a + b.z), (ushort)(a + b.w));
    public static ushort4 operator -(ushort4 a, ushort4 b) => new((ushort)(a.x - b.x), (ushort)(a.y - b.y), (ushort)(a.z - b.z), (ushort)(a.w - b.w));
    public static ushort4 operator -(ushort4 a, ushort b) => new((ushort)(a.x - b), (ushort)(a.y - b), (ushort)(a.z - b), (ushort)(a.w - b));
    public static ushort4 operator -(ushort a, ushort4 b) => new((ushort)(a - b.x), (ushort)(a - b.y), (ushort)(a - b.z), (ushort)(a - b.w));
    public static ushort4 operator *(ushort4 a, ushort4 b) => new((ushort)(a.x * b.x), (ushort)(a.y * b.y), (ushort)(a.z * b.z), (ushort)(a.w * b.w));
    public static ushort4 operator *(ushort4 a, ushort b) => new((ushort)(a.x * b), (ushort)(a.y * b), (ushort)(a.z * b), (ushort)(a.w * b));
    public static ushort4 operator *(ushort a, ushort4 b) => new((ushort)(a * b.x), (ushort)(a * b.y), (ushort)(a * b.z), (ushort)(a * b.w));
    public static ushort4 operator /(ushort4 a, ushort4 b) => new((ushort)(a.x / b.x), (ushort)(a.y / b.y), (ushort)(a.z / b.z), (ushort)(a.w / b.w));
    public static ushort4 operator /(ushort4 a, ushort b) => new((ushort)(a.x / b), (ushort)(a.y / b), (ushort)(a.z / b), (ushort)(a.w / b));
    public static ushort4 operator /(ushort a, ushort4 b) => new((ushort)(a / b.x), (ushort)(a / b.y), (ushort)(a / b.z), (ushort)(a / b.w));
    public static ushort4 operator %(ushort4 a, ushort4 b) => new((ushort)(a.x % b.x), (ushort)(a.y % b.y), (ushort)(a.z % b.z), (ushort)(a.w % b.w));
    public static ushort4 operator %(ushort4 a, ushort b) => new((ushort)(a.x % b), (ushort)(a.y % b), (ushort)(a.z % b), (ushort)(a.w % b));
    public static ushort4 operator %(ushort a, ushort4 b) => new((ushort)(a % b.x), (ushort)(a % b.y), (ushort)(a % b.z), (ushort)(a % b.w));

    public static ushort4 operator &(ushort4 a, ushort4 b) => new((ushort)(a.x & b.x), (ushort)(a.y & b.y), (ushort)(a.z & b.z), (ushort)(a.w & b.w));
    public static ushort4 operator |(ushort4 a, ushort4 b) => new((ushort)(a.x | b.x), (ushort)(a.y | b.y), (ushort)(a.z | b.z), (ushort)(a.w | b.w));
    public static ushort4 operator ^(ushort4 a, ushort4 b) => new((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y), (ushort)(a.z ^ b.z), (ushort)(a.w ^ b.w));
    public static ushort4 operator ~(ushort4 v) => new((ushort)(~v.x), (ushort)(~v.y), (ushort)(~v.z), (ushort)(~v.w));
    public static ushort4 operator <<(ushort4 v, int count) => new((ushort)(v.x << count), (ushort)(v.y << count), (ushort)(v.z << count), (ushort)(v.w << count));
    public static ushort4 operator >>(ushort4 v, int count) => new((ushort)(v.x >> count), (ushort)(v.y >> count), (ushort)(v.z >> count), (ushort)(v.w >> count));

    public static bool4 operator <(ushort4 a, ushort4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(ushort4 a, ushort4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(ushort4 a, ushort4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(ushort4 a, ushort4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(ushort4 a, ushort4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(ushort4 a, ushort4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator ushort4(ushort2 v) => new(v.x, v.y, 0, 0);
    public static implicit operator ushort4(ushort3 v) => new(v.x, v.y, v.z, 0);
    public static explicit operator ushort4(ushort value) => new(value, value, value, value);
    public static implicit operator ushort4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator ushort4(sbyte4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(short4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(int4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(uint4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(long4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(ulong4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(float4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
    public static explicit operator ushort4(double4 v) => new((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);

    public bool Equals(ushort4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is ushort4 other && Equals(other);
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
    public static bool TryParse(string? s, out ushort4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ushort4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !ushort.TryParse(parts[0], style, provider, out ushort x)
            || !ushort.TryParse(parts[1], style, provider, out ushort y)
            || !ushort.TryParse(parts[2], style, provider, out ushort z)
            || !ushort.TryParse(parts[3], style, provider, out ushort w))
        {
            return false;
        }
        result = new ushort4(x, y, z, w);
        return true;
    }
}
