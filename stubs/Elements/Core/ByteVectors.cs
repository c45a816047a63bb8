// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="byte"/> components, <c>x, y</c>.</summary>
public readonly struct byte2 : IEquatable<byte2>, IFormattable
{
    public readonly byte x;
    public readonly byte y;

    public byte2(byte x, byte y)
    {
        this.x = x;
        this.y = y;
    }

    public static byte2 Zero => default;
    public static byte2 One => new(1, 1);
    public static byte2 MinValue => new(byte.MinValue, byte.MinValue);
    public static byte2 MaxValue => new(byte.MaxValue, byte.MaxValue);

    // Component-wise, with C# byte arithmetic: results wrap round and division by zero throws.
    public static byte2 operator +(byte2 a, byte2 b) => new((byte)(a.x + b.x), (byte)(a.y + b.y));
    public static byte2 operator +(byte2 a, byte b) => new((byte)(a.x + b), (byte)(a.y + b));
    public static byte2 operator +(byte a, byte2 b) => new((byte)(a + b.x), (byte)(a + b.y));
    public static byte2 operator -(byte2 a, byte2 b) => new((byte)(a.x - b.x), (byte)(a.y - b.y));
    public static byte2 operator -(byte2 a, byte b) => new((byte)(a.x - b), (byte)(a.y - b));
    public static byte2 operator -(byte a, byte2 b) => new((byte)(a - b.x), (byte)(a - b.y));
    public static byte2 operator *(byte2 a, byte2 b) => new((byte)(a.x * b.x), (byte)(a.y * b.y));
    public static byte2 operator *(byte2 a, byte b) => new((byte)(a.x * b), (byte)(a.y * b));
    public static byte2 operator *(byte a, byte2 b) => new((byte)(a * b.x), (byte)(a * b.y));
    public static byte2 operator /(byte2 a, byte2 b) => new((byte)(a.x / b.x), (byte)(a.y / b.y));
    public static byte2 operator /(byte2 a, byte b) => new((byte)(a.x / b), (byte)(a.y / b));
    public static byte2 operator /(byte a, byte2 b) => new((byte)(a / b.x), (byte)(a / b.y));
    public static byte2 operator %(byte2 a, byte2 b) => new((byte)(a.x % b.x), (byte)(a.y % b.y));
    public static byte2 operator %(byte2 a, byte b) => new((byte)(a.x % b), (byte)(a.y % b));
    public static byte2 operator %(byte a, byte2 b) => new((byte)(a % b.x), (byte)(a % b.y));

    public static byte2 operator &(byte2 a, byte2 b) => new((byte)(a.x & b.x), (byte)(a.y & b.y));
    public static byte2 operator |(byte2 a, byte2 b) => new((byte)(a.x | b.x), (byte)(a.y | b.y));
    public static byte2 operator ^(byte2 a, byte2 b) => new((byte)(a.x ^ b.x), (byte)(a.y ^ b.y));
    public static byte2 operator ~(byte2 v) => new((byte)(~v.x), (byte)(~v.y));
    public static byte2 operator <<(byte2 v, int count) => new((byte)(v.x << count), (byte)(v.y << count));
    public static byte2 operator >>(byte2 v, int count) => new((byte)(v.x >> count), (byte)(v.y >> count));

    public static bool2 operator <(byte2 a, byte2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(byte2 a, byte2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(byte2 a, byte2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(byte2 a, byte2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(byte2 a, byte2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(byte2 a, byte2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator byte2(byte3 v) => new(v.x, v.y);
    public static explicit operator byte2(byte4 v) => new(v.x, v.y);
    public static explicit operator byte2(byte value) => new(value, value);
    public static explicit operator byte2(sbyte2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(short2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(ushort2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(int2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(uint2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(long2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(ulong2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(float2 v) => new((byte)v.x, (byte)v.y);
    public static explicit operator byte2(double2 v) => new((byte)v.x, (byte)v.y);

    public bool Equals(byte2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is byte2 other && Equals(other);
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
    public static bool TryParse(string? s, out byte2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out byte2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !byte.TryParse(parts[0], style, provider, out byte x)
            || !byte.TryParse(parts[1], style, provider, out byte y))
        {
            return false;
        }
        result = new byte2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="byte"/> components, <c>x, y, z</c>.</summary>
public readonly struct byte3 : IEquatable<byte3>, IFormattable
{
    public readonly byte x;
    public readonly byte y;
    public readonly byte z;

    public byte3(byte x, byte y, byte z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static byte3 Zero => default;
    public static byte3 One => new(1, 1, 1);
    public static byte3 MinValue => new(byte.MinValue, byte.MinValue, byte.MinValue);
    public static byte3 MaxValue => new(byte.MaxValue, byte.MaxValue, byte.MaxValue);

    // Component-wise, with C# byte arithmetic: results wrap round and division by zero throws.
    public static byte3 operator +(byte3 a, byte3 b) => new((byte)(a.x + b.x), (byte)(a.y + b.y), (byte)(a.z + b.z));
    public static byte3 operator +(byte3 a, byte b) => new((byte)(a.x + b), (byte)(a.y + b), (byte)(a.z + b));
    public static byte3 operator +(byte a, byte3 b) => new((byte)(a + b.x), (byte)(a + b.y), (byte)(a + b.z));
    public static byte3 operator -(byte3 a, byte3 b) => new((byte)(a.x - b.x), (byte)(a.y - b.y), (byte)(a.z - b.z));
    public static byte3 operator -(byte3 a, byte b) => new((byte)(a.x - b), (byte)(a.y - b), (byte)(a.z - b));
    public static byte3 operator -(byte a, byte3 b) => new((byte)(a - b.x), (byte)(a - b.y), (byte)(a - b.z));
    public static byte3 operator *(byte3 a, byte3 b) => new((byte)(a.x * b.x), (byte)(a.y * b.y), (byte)(a.z * b.z));
    public static byte3 operator *(byte3 a, byte b) => new((byte)(a.x * b), (byte)(a.y * b), (byte)(a.z * b));
    public static byte3 operator *(byte a, byte3 b) => new((byte)(a * b.x), (byte)(a * b.y), (byte)(a * b.z));
    public static byte3 operator /(byte3 a, byte3 b) => new((byte)(a.x / b.x), (byte)(a.y / b.y), (byte)(a.z / b.z));
    public static byte3 operator /(byte3 a, byte b) => new((byte)(a.x / b), (byte)(a.y / b), (byte)(a.z / b));
    public static byte3 operator /(byte a, byte3 b) => new((byte)(a / b.x), (byte)(a / b.y), (byte)(a / b.z));
    public static byte3 operator %(byte3 a, byte3 b) => new((byte)(a.x % b.x), (byte)(a.y % b.y), (byte)(a.z % b.z));
    public static byte3 operator %(byte3 a, byte b) => new((byte)(a.x % b), (byte)(a.y % b), (byte)(a.z % b));
    public static byte3 operator %(byte a, byte3 b) => new((byte)(a % b.x), (byte)(a % b.y), (byte)(a % b.z));

    public static byte3 operator &(byte3 a, byte3 b) => new((byte)(a.x & b.x), (byte)(a.y & b.y), (byte)(a.z & b.z));
    public static byte3 operator |(byte3 a, byte3 b) => new((byte)(a.x | b.x), (byte)(a.y | b.y), (byte)(a.z | b.z));
    public static byte3 operator ^(byte3 a, byte3 b) => new((byte)(a.x ^ b.x), (byte)(a.y ^ b.y), (byte)(a.z ^ b.z));
    public static byte3 operator ~(byte3 v) => new((byte)(~v.x), (byte)(~v.y), (byte)(~v.z));
    public static byte3 operator <<(byte3 v, int count) => new((byte)(v.x << count), (byte)(v.y << count), (byte)(v.z << count));
    public static byte3 operator >>(byte3 v, int count) => new((byte)(v.x >> count), (byte)(v.y >> count), (byte)(v.z >> count));

    public static bool3 operator <(byte3 a, byte3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(byte3 a, byte3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(byte3 a, byte3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(byte3 a, byte3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(byte3 a, byte3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(byte3 a, byte3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator byte3(byte2 v) => new(v.x, v.y, 0);
    public static explicit operator byte3(byte4 v) => new(v.x, v.y, v.z);
    public static explicit operator byte3(byte value) => new(value, value, value);
    public static explicit operator byte3(sbyte3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(short3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(ushort3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(int3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(uint3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(long3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(ulong3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(float3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);
    public static explicit operator byte3(double3 v) => new((byte)v.x, (byte)v.y, (byte)v.z);

    public bool Equals(byte3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is byte3 other && Equals(other);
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
    public static bool TryParse(string? s, out byte3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out byte3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !byte.TryParse(parts[0], style, provider, out byte x)
            || !byte.TryParse(parts[1], style, provider, out byte y)
            || !byte.TryParse(parts[2], style, provider, out byte z))
        {
            return false;
        }
        result = new byte3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="byte"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct byte4 : IEquatable<byte4>, IFormattable
{
    public readonly byte x;
    public readonly byte y;
    public readonly byte z;
    public readonly byte w;

    public byte4(byte x, byte y, byte z, byte w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static byte4 Zero => default;
    public static byte4 One => new(1, 1, 1, 1);
    public static byte4 MinValue => new(byte.MinValue, byte.MinValue, byte.MinValue, byte.MinValue);
    public static byte4 MaxValue => new(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);

    // Component-wise, with C# byte arithmetic: results wrap round and division by zero throws.
    public static byte4 operator +(byte4 a, byte4 b) => new((byte)(a.x + b.x), (byte)(a.y + b.y), (byte)(a.z + b.z), (byte)(a.w + b.w));
    public static byte4 operator +(byte4 a, byte b) => new((byte)(a.x + b), (byte)(a.y + b), (byte)(a.z + b), (byte)(a.w + b));
    public static byte4 operator +(byte a, byte4 b) => new((byte)(a + b.x), (byte)(a + b.y), (byte)(a + b.z), (byte)(a + b.w));
    public static byte4 operator -(byte4 a, byte4 b) => new((byte)(a.x - b.x), (byte)(a.y - b.y), (byte)(a.z - b.z), (byte)(a.w - b.w));
    public static byte4 operator -(byte4 a, byte b) => new((byte)(a.x - b), (byte)(a.y - b), (byte)(a.z - b), (byte)(a.w - b));
    public static byte4 operator -(byte a, byte4 b) => new((byte)(a - b.x), (byte)(a - b.y), (byte)(a - b.z), (byte)(a - b.w));
    public static byte4 operator *(byte4 a, byte4 b) => new((byte)(a.x * b.x), (byte)(a.y * b.y), (byte)(a.z * b.z), (byte)(a.w * b.w));
    public static byte4 operator *(byte4 a, byte b) => new((byte)(a.x * b), (byte)(a.y * b), (byte)(a.z * b), (byte)(a.w * b));
    public static byte4 operator *(byte a, byte4 b) => new((byte)(a * b.x), (byte)(a * b.y), (byte)(a * b.z), (byte)(a * b.w));
    public static byte4 operator /(byte4 a, byte4 b) => new((byte)(a.x / b.x), (byte)(a.y / b.y), (byte)(a.z / b.z), (byte)(a.w / b.w));
    public static byte4 operator /(byte4 a, byte b) => new((byte)(a.x / b), (byte)(a.y / b), (byte)(a.z / b), (byte)(a.w / b));
    public static byte4 operator /(byte a, byte4 b) => new((byte)(a / b.x), (byte)(a / b.y), (byte)(a / b.z), (byte)(a / b.w));
    public static byte4 operator %(byte4 a, byte4 b) => new((byte)(a.x % b.x), (byte)(a.y % b.y), (byte)(a.z % b.z), (byte)(a.w % b.w));
    public static byte4 operator %(byte4 a, byte b) => new((byte)(a.x % b), (byte)(a.y % b), (byte)(a.z % b), (byte)(a.w % b));
    public static byte4 operator %(byte a, byte4 b) => new((byte)(a % b.x), (byte)(a % b.y), (byte)(a % b.z), (byte)(a % b.w));

    public static byte4 operator &(byte4 a, byte4 b) => new((byte)(a.x & b.x), (byte)(a.y & b.y), (byte)(a.z & b.z), (byte)(a.w & b.w));
    public static byte4 operator |(byte4 a, byte4 b) => new((byte)(a.x | b.x), (byte)(a.y | b.y), (byte)(a.z | b.z), (byte)(a.w | b.w));
    public static byte4 operator ^(byte4 a, byte4 b) => new((byte)(a.x ^ b.x), (byte)(a.y ^ b.y), (byte)(a.z ^ b.z), (byte)(a.w ^ b.w));
    public static byte4 operator ~(byte4 v) => new((byte)(~v.x), (byte)(~v.y), (byte)(~v.z), (byte)(~v.w));
    public static byte4 operator <<(byte4 v, int count) => new((byte)(v.x << count), (byte)(v.y << count), (byte)(v.z << count), (byte)(v.w << count));
    public static byte4 operator >>(byte4 v, int count) => new((byte)(v.x >> count), (byte)(v.y >> count), (byte)(v.z >> count), (byte)(v.w >> count));

    public static bool4 operator <(byte4 a, byte4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(byte4 a, byte4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(byte4 a, byte4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(byte4 a, byte4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(byte4 a, byte4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(byte4 a, byte4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator byte4(byte2 v) => new(v.x, v.y, 0, 0);
    public static implicit operator byte4(byte3 v) => new(v.x, v.y, v.z, 0);
    public static explicit operator byte4(byte value) => new(value, value, value, value);
    public static explicit operator byte4(sbyte4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(short4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(ushort4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(int4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(uint4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(long4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(ulong4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(float4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);
    public static explicit operator byte4(double4 v) => new((byte)v.x, (byte)v.y, (byte)v.z, (byte)v.w);

    public bool Equals(byte4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is byte4 other && Equals(other);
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
    public static bool TryParse(string? s, out byte4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out byte4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !byte.TryParse(parts[0], style, provider, out byte x)
            || !byte.TryParse(parts[1], style, provider, out byte y)
            || !byte.TryParse(parts[2], style, provider, out byte z)
            || !byte.TryParse(parts[3], style, provider, out byte w))
        {
            return false;
        }
        result = new byte4(x, y, z, w);
        return true;
    }
}
