// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="short"/> components, <c>x, y</c>.</summary>
public readonly struct short2 : IEquatable<short2>, IFormattable
{
    public readonly short x;
    public readonly short y;

    public short2(short x, short y)
    {
        this.x = x;
        this.y = y;
    }

    public static short2 Zero => default;
    public static short2 One => new(1, 1);
    public static short2 MinValue => new(short.MinValue, short.MinValue);
    public static short2 MaxValue => new(short.MaxValue, short.MaxValue);

    // Component-wise, with C# short arithmetic: results wrap round and division by zero throws.
    public static short2 operator +(short2 a, short2 b) => new((short)(a.x + b.x), (short)(a.y + b.y));
    public static short2 operator +(short2 a, short b) => new((short)(a.x + b), (short)(a.y + b));
    public static short2 operator +(short a, short2 b) => new((short)(a + b.x), (short)(a + b.y));
    public static short2 operator -(short2 a, short2 b) => new((short)(a.x - b.x), (short)(a.y - b.y));
    public static short2 operator -(short2 a, short b) => new((short)(a.x - b), (short)(a.y - b));
    public static short2 operator -(short a, short2 b) => new((short)(a - b.x), (short)(a - b.y));
    public static short2 operator *(short2 a, short2 b) => new((short)(a.x * b.x), (short)(a.y * b.y));
    public static short2 operator *(short2 a, short b) => new((short)(a.x * b), (short)(a.y * b));
    public static short2 operator *(short a, short2 b) => new((short)(a * b.x), (short)(a * b.y));
    public static short2 operator /(short2 a, short2 b) => new((short)(a.x / b.x), (short)(a.y / b.y));
    public static short2 operator /(short2 a, short b) => new((short)(a.x / b), (short)(a.y / b));
    public static short2 operator /(short a, short2 b) => new((short)(a / b.x), (short)(a / b.y));
    public static short2 operator %(short2 a, short2 b) => new((short)(a.x % b.x), (short)(a.y % b.y));
    public static short2 operator %(short2 a, short b) => new((short)(a.x % b), (short)(a.y % b));
    public static short2 operator %(short a, short2 b) => new((short)(a % b.x), (short)(a % b.y));
    public static short2 operator -(short2 v) => new((short)(-v.x), (short)(-v.y));

    public static short2 operator &(short2 a, short2 b) => new((short)(a.x & b.x), (short)(a.y & b.y));
    public static short2 operator |(short2 a, short2 b) => new((short)(a.x | b.x), (short)(a.y | b.y));
    public static short2 operator ^(short2 a, short2 b) => new((short)(a.x ^ b.x), (short)(a.y ^ b.y));
    public static short2 operator ~(short2 v) => new((short)(~v.x), (short)(~v.y));
    public static short2 operator <<(short2 v, int count) => new((short)(v.x << count), (short)(v.y << count));
    public static short2 operator >>(short2 v, int count) => new((short)(v.x >> count), (short)(v.y >> count));

    public static bool2 operator <(short2 a, short2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(short2 a, short2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(short2 a, short2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(short2 a, short2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(short2 a, short2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(short2 a, short2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator short2(short3 v) => new(v.x, v.y);
    public static explicit operator short2(short4 v) => new(v.x, v.y);
    public static explicit operator short2(short value) => new(value, value);
    public static implicit operator short2(byte2 v) => new(v.x, v.y);
    public static implicit operator short2(sbyte2 v) => new(v.x, v.y);
    public static explicit operator short2(ushort2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(int2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(uint2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(long2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(ulong2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(float2 v) => new((short)v.x, (short)v.y);
    public static explicit operator short2(double2 v) => new((short)v.x, (short)v.y);

    public bool Equals(short2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is short2 other && Equals(other);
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
    public static bool TryParse(string? s, out short2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out short2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !short.TryParse(parts[0], style, provider, out short x)
            || !short.TryParse(parts[1], style, provider, out short y))
        {
            return false;
        }
        result = new short2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="short"/> components, <c>x, y, z</c>.</summary>
public readonly struct short3 : IEquatable<short3>, IFormattable
{
    public readonly short x;
    public readonly short y;
    public readonly short z;

    public short3(short x, short y, short z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static short3 Zero => default;
    public static short3 One => new(1, 1, 1);
    public static short3 MinValue => new(short.MinValue, short.MinValue, short.MinValue);
    public static short3 MaxValue => new(short.MaxValue, short.MaxValue, short.MaxValue);

    // Component-wise, with C# short arithmetic: results wrap round and division by zero throws.
    public static short3 operator +(short3 a, short3 b) => new((short)(a.x + b.x), (short)(a.y + b.y), (short)(a.z + b.z));
    public static short3 operator +(short3 a, short b) => new((short)(a.x + b), (short)(a.y + b), (short)(a.z + b));
    public static short3 operator +(short a, short3 b) => new((short)(a + b.x), (short)(a + b.y), (short)(a + b.z));
    public static short3 operator -(short3 a, short3 b) => new((short)(a.x - b.x), (short)(a.y - b.y), (short)(a.z - b.z));
    public static short3 operator -(short3 a, short b) => new((short)(a.x - b), (short)(a.y - b), (short)(a.z - b));
    public static short3 operator -(short a, short3 b) => new((short)(a - b.x), (short)(a - b.y), (short)(a - b.z));
    public static short3 operator *(short3 a, short3 b) => new((short)(a.x * b.x), (short)(a.y * b.y), (short)(a.z * b.z));
    public static short3 operator *(short3 a, short b) => new((short)(a.x * b), (short)(a.y * b), (short)(a.z * b));
    public static short3 operator *(short a, short3 b) => new((short)(a * b.x), (short)(a * b.y), (short)(a * b.z));
    public static short3 operator /(short3 a, short3 b) => new((short)(a.x / b.x), (short)(a.y / b.y), (short)(a.z / b.z));
    public static short3 operator /(short3 a, short b) => new((short)(a.x / b), (short)(a.y / b), (short)(a.z / b));
    public static short3 operator /(short a, short3 b) => new((short)(a / b.x), (short)(a / b.y), (short)(a / b.z));
    public static short3 operator %(short3 a, short3 b) => new((short)(a.x % b.x), (short)(a.y % b.y), (short)(a.z % b.z));
    public static short3 operator %(short3 a, short b) => new((short)(a.x % b), (short)(a.y % b), (short)(a.z % b));
    public static short3 operator %(short a, short3 b) => new((short)(a % b.x), (short)(a % b.y), (short)(a % b.z));
    public static short3 operator -(short3 v) => new((short)(-v.x), (short)(-v.y), (short)(-v.z));

    public static short3 operator &(short3 a, short3 b) => new((short)(a.x & b.x), (short)(a.y & b.y), (short)(a.z & b.z));
    public static short3 operator |(short3 a, short3 b) => new((short)(a.x | b.x), (short)(a.y | b.y), (short)(a.z | b.z));
    public static short3 operator ^(short3 a, short3 b) => new((short)(a.x ^ b.x), (short)(a.y ^ b.y), (short)(a.z ^ b.z));
    public static short3 operator ~(short3 v) => new((short)(~v.x), (short)(~v.y), (short)(~v.z));
    public static short3 operator <<(short3 v, int count) => new((short)(v.x << count), (short)(v.y << count), (short)(v.z << count));
    public static short3 operator >>(short3 v, int count) => new((short)(v.x >> count), (short)(v.y >> count), (short)(v.z >> count));

    public static bool3 operator <(short3 a, short3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(short3 a, short3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(short3 a, short3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(short3 a, short3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(short3 a, short3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(short3 a, short3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator short3(short2 v) => new(v.x, v.y, 0);
    public static explicit operator short3(short4 v) => new(v.x, v.y, v.z);
    public static explicit operator short3(short value) => new(value, value, value);
    public static implicit operator short3(byte3 v) => new(v.x, v.y, v.z);
    public static implicit operator short3(sbyte3 v) => new(v.x, v.y, v.z);
    public static explicit operator short3(ushort3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(int3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(uint3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(long3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(ulong3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(float3 v) => new((short)v.x, (short)v.y, (short)v.z);
    public static explicit operator short3(double3 v) => new((short)v.x, (short)v.y, (short)v.z);

    public bool Equals(short3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is short3 other && Equals(other);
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
    public static bool TryParse(string? s, out short3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out short3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !short.TryParse(parts[0], style, provider, out short x)
            || !short.TryParse(parts[1], style, provider, out short y)
            || !short.TryParse(parts[2], style, provider, out short z))
        {
            return false;
        }
        result = new short3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="short"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct short4 : IEquatable<short4>, IFormattable
{
    public readonly short x;
    public readonly short y;
    public readonly short z;
    public readonly short w;

    public short4(short x, short y, short z, short w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static short4 Zero => default;
    public static short4 One => new(1, 1, 1, 1);
    public static short4 MinValue => new(short.MinValue, short.MinValue, short.MinValue, short.MinValue);
    public static short4 MaxValue => new(short.MaxValue, short.MaxValue, short.MaxValue, short.MaxValue);

    // Component-wise, with C# short arithmetic: results wrap round and division by zero throws.
    public static short4 operator +(short4 a, short4 b) => new((short)(a.x + b.x), (short)(a.y + b.y), (short)(a.z + b.z), (short)(a.w + b.w));
    public static short4 operator +(short4 a, short b) => new((short)(a.x + b), (short)(a.y + b), (short)(a.z + b), (short)(a.w + b));
    public static short4 operator +(short a, short4 b) => new((short)(a + b.x), (short)(a + b.y), (short)(a + b.z), (short)(a + b.w));
    public static short4 operator -(short4 a, short4 b) => new((short)(a.x - b.x), (short)(a.y - b.y), (short)(a.z - b.z), (short)(a.w - b.w));
    public static short4 operator -(short4 a, short b) => new((short)(a.x - b), (short)(a.y - b), (short)(a.z - b), (short)(a.w - b));
    public static short4 operator -(short a, short4 b) => new((short)(a - b.x), (short)(a - b.y), (short)(a - b.z), (short)(a - b.w));
    public static short4 operator *(short4 a, short4 b) => new((short)(a.x * b.x), (short)(a.y * b.y), (short)(a.z * b.z), (short)(a.w * b.w));
    public static short4 operator *(short4 a, short b) => new((short)(a.x * b), (short)(a.y * b), (short)(a.z * b), (short)(a.w * b));
    public static short4 operator *(short a, short4 b) => new((short)(a * b.x), (short)(a * b.y), (short)(a * b.z), (short)(a * b.w));
    public static short4 operator /(short4 a, short4 b) => new((short)(a.x / b.x), (short)(a.y / b.y), (short)(a.z / b.z), (short)(a.w / b.w));
    public static short4 operator /(short4 a, short b) => new((short)(a.x / b), (short)(a.y / b), (short)(a.z / b), (short)(a.w / b));
    public static short4 operator /(short a, short4 b) => new((short)(a / b.x), (short)(a / b.y), (short)(a / b.z), (short)(a / b.w));
    public static short4 operator %(short4 a, short4 b) => new((short)(a.x % b.x), (short)(a.y % b.y), (short)(a.z % b.z), (short)(a.w % b.w));
    public static short4 operator %(short4 a, short b) => new((short)(a.x % b), (short)(a.y % b), (short)(a.z % b), (short)(a.w % b));
    public static short4 operator %(short a, short4 b) => new((short)(a % b.x), (short)(a % b.y), (short)(a % b.z), (short)(a % b.w));
    public static short4 operator -(short4 v) => new((short)(-v.x), (short)(-v.y), (short)(-v.z), (short)(-v.w));

    public static short4 operator &(short4 a, short4 b) => new((short)(a.x & b.x), (short)(a.y & b.y), (short)(a.z & b.z), (short)(a.w & b.w));
    public static short4 operator |(short4 a, short4 b) => new((short)(a.x | b.x), (short)(a.y | b.y), (short)(a.z | b.z), (short)(a.w | b.w));
    public static short4 operator ^(short4 a, short4 b) => new((short)(a.x ^ b.x), (short)(a.y ^ b.y), (short)(a.z ^ b.z), (short)(a.w ^ b.w));
    public static short4 operator ~(short4 v) => new((short)(~v.x), (short)(~v.y), (short)(~v.z), (short)(~v.w));
    public static short4 operator <<(short4 v, int count) => new((short)(v.x << count), (short)(v.y << count), (short)(v.z << count), (short)(v.w << count));
    public static short4 operator >>(short4 v, int count) => new((short)(v.x >> count), (short)(v.y >> count), (short)(v.z >> count), (short)(v.w >> count));

    public static bool4 operator <(short4 a, short4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(short4 a, short4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(short4 a, short4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(short4 a, short4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(short4 a, short4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(short4 a, short4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator short4(short2 v) => new(v.x, v.y, 0, 0);
    public static implicit operator short4(short3 v) => new(v.x, v.y, v.z, 0);
    public static explicit operator short4(short value) => new(value, value, value, value);
    public static implicit operator short4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator short4(sbyte4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator short4(ushort4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(int4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(uint4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(long4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(ulong4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(float4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);
    public static explicit operator short4(double4 v) => new((short)v.x, (short)v.y, (short)v.z, (short)v.w);

    public bool Equals(short4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is short4 other && Equals(other);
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
    public static bool TryParse(string? s, out short4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out short4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !short.TryParse(parts[0], style, provider, out short x)
            || !short.TryParse(parts[1], style, provider, out short y)
            || !short.TryParse(parts[2], style, provider, out short z)
            || !short.TryParse(parts[3], style, provider, out short w))
        {
            return false;
        }
        result = new short4(x, y, z, w);
        return true;
    }
}
