// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="sbyte"/> components, <c>x, y</c>.</summary>
public readonly struct sbyte2 : IEquatable<sbyte2>, IFormattable
{
    public readonly sbyte x;
    public readonly sbyte y;

    public sbyte2(sbyte x, sbyte y)
    {
        this.x = x;
        this.y = y;
    }

    public static sbyte2 Zero => default;
    public static sbyte2 One => new(1, 1);
    public static sbyte2 MinValue => new(sbyte.MinValue, sbyte.MinValue);
    public static sbyte2 MaxValue => new(sbyte.MaxValue, sbyte.MaxValue);

    // Component-wise, with C# sbyte arithmetic: results wrap round and division by zero throws.
    public static sbyte2 operator +(sbyte2 a, sbyte2 b) => new((sbyte)(a.x + b.x), (sbyte)(a.y + b.y));
    public static sbyte2 operator +(sbyte2 a, sbyte b) => new((sbyte)(a.x + b), (sbyte)(a.y + b));
    public static sbyte2 operator +(sbyte a, sbyte2 b) => new((sbyte)(a + b.x), (sbyte)(a + b.y));
    public static sbyte2 operator -(sbyte2 a, sbyte2 b) => new((sbyte)(a.x - b.x), (sbyte)(a.y - b.y));
    public static sbyte2 operator -(sbyte2 a, sbyte b) => new((sbyte)(a.x - b), (sbyte)(a.y - b));
    public static sbyte2 operator -(sbyte a, sbyte2 b) => new((sbyte)(a - b.x), (sbyte)(a - b.y));
    public static sbyte2 operator *(sbyte2 a, sbyte2 b) => new((sbyte)(a.x * b.x), (sbyte)(a.y * b.y));
    public static sbyte2 operator *(sbyte2 a, sbyte b) => new((sbyte)(a.x * b), (sbyte)(a.y * b));
    public static sbyte2 operator *(sbyte a, sbyte2 b) => new((sbyte)(a * b.x), (sbyte)(a * b.y));
    public static sbyte2 operator /(sbyte2 a, sbyte2 b) => new((sbyte)(a.x / b.x), (sbyte)(a.y / b.y));
    public static sbyte2 operator /(sbyte2 a, sbyte b) => new((sbyte)(a.x / b), (sbyte)(a.y / b));
    public static sbyte2 operator /(sbyte a, sbyte2 b) => new((sbyte)(a / b.x), (sbyte)(a / b.y));
    public static sbyte2 operator %(sbyte2 a, sbyte2 b) => new((sbyte)(a.x % b.x), (sbyte)(a.y % b.y));
    public static sbyte2 operator %(sbyte2 a, sbyte b) => new((sbyte)(a.x % b), (sbyte)(a.y % b));
    public static sbyte2 operator %(sbyte a, sbyte2 b) => new((sbyte)(a % b.x), (sbyte)(a % b.y));
    public static sbyte2 operator -(sbyte2 v) => new((sbyte)(-v.x), (sbyte)(-v.y));

    public static sbyte2 operator &(sbyte2 a, sbyte2 b) => new((sbyte)(a.x & b.x), (sbyte)(a.y & b.y));
    public static sbyte2 operator |(sbyte2 a, sbyte2 b) => new((sbyte)(a.x | b.x), (sbyte)(a.y | b.y));
    public static sbyte2 operator ^(sbyte2 a, sbyte2 b) => new((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y));
    public static sbyte2 operator ~(sbyte2 v) => new((sbyte)(~v.x), (sbyte)(~v.y));
    public static sbyte2 operator <<(sbyte2 v, int count) => new((sbyte)(v.x << count), (sbyte)(v.y << count));
    public static sbyte2 operator >>(sbyte2 v, int count) => new((sbyte)(v.x >> count), (sbyte)(v.y >> count));

    public static bool2 operator <(sbyte2 a, sbyte2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(sbyte2 a, sbyte2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(sbyte2 a, sbyte2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(sbyte2 a, sbyte2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(sbyte2 a, sbyte2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(sbyte2 a, sbyte2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator sbyte2(sbyte3 v) => new(v.x, v.y);
    public static explicit operator sbyte2(sbyte4 v) => new(v.x, v.y);
    public static explicit operator sbyte2(sbyte value) => new(value, value);
    public static explicit operator sbyte2(byte2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(short2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(ushort2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(int2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(uint2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(long2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(ulong2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(float2 v) => new((sbyte)v.x, (sbyte)v.y);
    public static explicit operator sbyte2(double2 v) => new((sbyte)v.x, (sbyte)v.y);

    public bool Equals(sbyte2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is sbyte2 other && Equals(other);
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
    public static bool TryParse(string? s, out sbyte2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out sbyte2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !sbyte.TryParse(parts[0], style, provider, out sbyte x)
            || !sbyte.TryParse(parts[1], style, provider, out sbyte y))
        {
            return false;
        }
        result = new sbyte2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="sbyte"/> components, <c>x, y, z</c>.</summary>
public readonly struct sbyte3 : IEquatable<sbyte3>, IFormattable
{
    public readonly sbyte x;
    public readonly sbyte y;
    public readonly sbyte z;

    public sbyte3(sbyte x, sbyte y, sbyte z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static sbyte3 Zero => default;
    public static sbyte3 One => new(1, 1, 1);
    public static sbyte3 MinValue => new(sbyte.MinValue, sbyte.MinValue, sbyte.MinValue);
    public static sbyte3 MaxValue => new(sbyte.MaxValue, sbyte.MaxValue, sbyte.MaxValue);

    // Component-wise, with C# sbyte arithmetic: results wrap round and division by zero throws.
    public static sbyte3 operator +(sbyte3 a, sbyte3 b) => new((sbyte)(a.x + b.x), (sbyte)(a.y + b.y), (sbyte)(a.z + b.z));
    public static sbyte3 operator +(sbyte3 a, sbyte b) => new((sbyte)(a.x + b), (sbyte)(a.y + b), (sbyte)(a.z + b));
    public static sbyte3 operator +(sbyte a, sbyte3 b) => new((sbyte)(a + b.x), (sbyte)(a + b.y), (sbyte)(a + b.z));
    public static sbyte3 operator -(sbyte3 a, sbyte3 b) => new((sbyte)(a.x - b.x), (sbyte)(a.y - b.y), (sbyte)(a.z - b.z));
    public static sbyte3 operator -(sbyte3 a, sbyte b) => new((sbyte)(a.x - b), (sbyte)(a.y - b), (sbyte)(a.z - b));
    public static sbyte3 operator -(sbyte a, sbyte3 b) => new((sbyte)(a - b.x), (sbyte)(a - b.y), (sbyte)(a - b.z));
    public static sbyte3 operator *(sbyte3 a, sbyte3 b) => new((sbyte)(a.x * b.x), (sbyte)(a.y * b.y), (sbyte)(a.z * b.z));
    public static sbyte3 operator *(sbyte3 a, sbyte b) => new((sbyte)(a.x * b), (sbyte)(a.y * b), (sbyte)(a.z * b));
    public static sbyte3 operator *(sbyte a, sbyte3 b) => new((sbyte)(a * b.x), (sbyte)(a * b.y), (sbyte)(a * b.z));
    public static sbyte3 operator /(sbyte3 a, sbyte3 b) => new((sbyte)(a.x / b.x), (sbyte)(a.y / b.y), (sbyte)(a.z / b.z));
    public static sbyte3 operator /(sbyte3 a, sbyte b) => new((sbyte)(a.x / b), (sbyte)(a.y / b), (sbyte)(a.z / b));
    public static sbyte3 operator /(sbyte a, sbyte3 b) => new((sbyte)(a / b.x), (sbyte)(a / b.y), (sbyte)(a / b.z));
    public static sbyte3 operator %(sbyte3 a, sbyte3 b) => new((sbyte)(a.x % b.x), (sbyte)(a.y % b.y), (sbyte)(a.z % b.z));
    public static sbyte3 operator %(sbyte3 a, sbyte b) => new((sbyte)(a.x % b), (sbyte)(a.y % b), (sbyte)(a.z % b));
    public static sbyte3 operator %(sbyte a, sbyte3 b) => new((sbyte)(a % b.x), (sbyte)(a % b.y), (sbyte)(a % b.z));
    public static sbyte3 operator -(sbyte3 v) => new((sbyte)(-v.x), (sbyte)(-v.y), (sbyte)(-v.z));

    public static sbyte3 operator &(sbyte3 a, sbyte3 b) => new((sbyte)(a.x & b.x), (sbyte)(a.y & b.y), (sbyte)(a.z & b.z));
    public static sbyte3 operator |(sbyte3 a, sbyte3 b) => new((sbyte)(a.x | b.x), (sbyte)(a.y | b.y), (sbyte)(a.z | b.z));
    public static sbyte3 operator ^(sbyte3 a, sbyte3 b) => new((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y), (sbyte)(a.z ^ b.z));
    public static sbyte3 operator ~(sbyte3 v) => new((sbyte)(~v.x), (sbyte)(~v.y), (sbyte)(~v.z));
    public static sbyte3 operator <<(sbyte3 v, int count) => new((sbyte)(v.x << count), (sbyte)(v.y << count), (sbyte)(v.z << count));
    public static sbyte3 operator >>(sbyte3 v, int count) => new((sbyte)(v.x >> count), (sbyte)(v.y >> count), (sbyte)(v.z >> count));

    public static bool3 operator <(sbyte3 a, sbyte3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(sbyte3 a, sbyte3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(sbyte3 a, sbyte3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(sbyte3 a, sbyte3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(sbyte3 a, sbyte3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(sbyte3 a, sbyte3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator sbyte3(sbyte2 v) => new(v.x, v.y, 0);
    public static explicit operator sbyte3(sbyte4 v) => new(v.x, v.y, v.z);
    public static explicit operator sbyte3(sbyte value) => new(value, value, value);
    public static explicit operator sbyte3(byte3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(short3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(ushort3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(int3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(uint3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(long3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(ulong3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(float3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
    public static explicit operator sbyte3(double3 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);

    public bool Equals(sbyte3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is sbyte3 other && Equals(other);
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
    public static bool TryParse(string? s, out sbyte3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out sbyte3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !sbyte.TryParse(parts[0], style, provider, out sbyte x)
            || !sbyte.TryParse(parts[1], style, provider, out sbyte y)
            || !sbyte.TryParse(parts[2], style, provider, out sbyte z))
        {
            return false;
        }
        result = new sbyte3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="sbyte"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct sbyte4 : IEquatable<sbyte4>, IFormattable
{
    public readonly sbyte x;
    public readonly sbyte y;
    public readonly sbyte z;
    public readonly sbyte w;

    public sbyte4(sbyte x, sbyte y, sbyte z, sbyte w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static sbyte4 Zero => default;
    public static sbyte4 One => new(1, 1, 1, 1);
    public static sbyte4 MinValue => new(sbyte.MinValue, sbyte.MinValue, sbyte.MinValue, sbyte.MinValue);
    public static sbyte4 MaxValue => new(sbyte.MaxValue, sbyte.MaxValue, sbyte.MaxValue, sbyte.MaxValue);

    // Component-wise, with C# sbyte arithmetic: results wrap round and division by zero throws.
    public static sbyte4 operator +(sbyte4 a, sbyte4 b) => new((sbyte)(a.x + b.x), (sbyte)(a.y + b.y), (sbyte)(a.z + b.z), (sbyte)(a.w + b.w));
    public static sbyte4 operator +(sbyte4 a, sbyte b) => new((sbyte)(a.x + b), (sbyte)(a.y + b), (sbyte)(a.z + b), (sbyte)(a.w + b));
    public static sbyte4 operator +(sbyte a, sbyte4 b) => new((sbyte)(a + b.x), (sbyte)(a + b.y), (sbyte)(a + b.z), (sbyte)(a + b.w));
    public static sbyte4 operator -(sbyte4 a, sbyte4 b) => new((sbyte)(a.x - b.x), (sbyte)(a.y - b.y), (sbyte)(a.z - b.z), (sbyte)(a.w - b.w));
    public static sbyte4 operator -(sbyte4 a, sbyte b) => new((sbyte)(a.x - b), (sbyte)(a.y - b), (sbyte)(a.z - b), (sbyte)(a.w - b));
    public static sbyte4 operator -(sbyte a, sbyte4 b) => new((sbyte)(a - b.x), (sbyte)(a - b.y), (sbyte)(a - b.z), (sbyte)(a - b.w));
    public static sbyte4 operator *(sbyte4 a, sbyte4 b) => new((sbyte)(a.x * b.x), (sbyte)(a.y * b.y), (sbyte)(a.z * b.z), (sbyte)(a.w * b.w));
    public static sbyte4 operator *(sbyte4 a, sbyte b) => new((sbyte)(a.x * b), (sbyte)(a.y * b), (sbyte)(a.z * b), (sbyte)(a.w * b));
    public static sbyte4 operator *(sbyte a, sbyte4 b) => new((sbyte)(a * b.x), (sbyte)(a * b.y), (sbyte)(a * b.z), (sbyte)(a * b.w));
    public static sbyte4 operator /(sbyte4 a, sbyte4 b) => new((sbyte)(a.x / b.x), (sbyte)(a.y / b.y), (sbyte)(a.z / b.z), (sbyte)(a.w / b.w));
    public static sbyte4 operator /(sbyte4 a, sbyte b) => new((sbyte)(a.x / b), (sbyte)(a.y / b), (sbyte)(a.z / b), (sbyte)(a.w / b));
    public static sbyte4 operator /(sbyte a, sbyte4 b) => new((sbyte)(a / b.x), (sbyte)(a / b.y), (sbyte)(a / b.z), (sbyte)(a / b.w));
    public static sbyte4 operator %(sbyte4 a, sbyte4 b) => new((sbyte)(a.x % b.x), (sbyte)(a.y % b.y), (sbyte)(a.z % b.z), (sbyte)(a.w % b.w));
    public static sbyte4 operator %(sbyte4 a, sbyte b) => new((sbyte)(a.x % b), (sbyte)(a.y % b), (sbyte)(a.z % b), (sbyte)(a.w % b));
    public static sbyte4 operator %(sbyte a, sbyte4 b) => new((sbyte)(a % b.x), (sbyte)(a % b.y), (sbyte)(a % b.z), (sbyte)(a % b.w));
    public static sbyte4 operator -(sbyte4 v) => new((sbyte)(-v.x), (sbyte)(-v.y), (sbyte)(-v.z), (sbyte)(-v.w));

    public static sbyte4 operator &(sbyte4 a, sbyte4 b) => new((sbyte)(a.x & b.x), (sbyte)(a.y & b.y), (sbyte)(a.z & b.z), (sbyte)(a.w & b.w));
    public static sbyte4 operator |(sbyte4 a, sbyte4 b) => new((sbyte)(a.x | b.x), (sbyte)(a.y | b.y), (sbyte)(a.z | b.z), (sbyte)(a.w | b.w));
    public static sbyte4 operator ^(sbyte4 a, sbyte4 b) => new((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y), (sbyte)(a.z ^ b.z), (sbyte)(a.w ^ b.w));
    public static sbyte4 operator ~(sbyte4 v) => new((sbyte)(~v.x), (sbyte)(~v.y), (sbyte)(~v.z), (sbyte)(~v.w));
    public static sbyte4 operator <<(sbyte4 v, int count) => new((sbyte)(v.x << count), (sbyte)(v.y << count), (sbyte)(v.z << count), (sbyte)(v.w << count));
    public static sbyte4 operator >>(sbyte4 v, int count) => new((sbyte)(v.x >> count), (sbyte)(v.y >> count), (sbyte)(v.z >> count), (sbyte)(v.w >> count));

    public static bool4 operator <(sbyte4 a, sbyte4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(sbyte4 a, sbyte4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(sbyte4 a, sbyte4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(sbyte4 a, sbyte4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(sbyte4 a, sbyte4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(sbyte4 a, sbyte4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator sbyte4(sbyte2 v) => new(v.x, v.y, 0, 0);
    public static implicit operator sbyte4(sbyte3 v) => new(v.x, v.y, v.z, 0);
    public static explicit operator sbyte4(sbyte value) => new(value, value, value, value);
    public static explicit operator sbyte4(byte4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(short4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(ushort4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(int4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(uint4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(long4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(ulong4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(float4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
    public static explicit operator sbyte4(double4 v) => new((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);

    public bool Equals(sbyte4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is sbyte4 other && Equals(other);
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
    public static bool TryParse(string? s, out sbyte4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out sbyte4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !sbyte.TryParse(parts[0], style, provider, out sbyte x)
            || !sbyte.TryParse(parts[1], style, provider, out sbyte y)
            || !sbyte.TryParse(parts[2], style, provider, out sbyte z)
            || !sbyte.TryParse(parts[3], style, provider, out sbyte w))
        {
            return false;
        }
        result = new sbyte4(x, y, z, w);
        return true;
    }
}
