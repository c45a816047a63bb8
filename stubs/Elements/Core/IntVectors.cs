// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="int"/> components, <c>x, y</c>.</summary>
public readonly struct int2 : IEquatable<int2>, IFormattable
{
    public readonly int x;
    public readonly int y;

    public int2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static int2 Zero => default;
    public static int2 One => new(1, 1);
    public static int2 MinValue => new(int.MinValue, int.MinValue);
    public static int2 MaxValue => new(int.MaxValue, int.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public int2 Mask(in bool2 mask, in int2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    /// <summary>-1, 0 or 1 per component by its sign.</summary>
    public int2 Sign() => new(Math.Sign(x), Math.Sign(y));

    /// <summary>
    /// Bounces each component back and forth between 0 and the matching component of
    /// <paramref name="length"/>: 0, 1, .., length, length - 1, .., 0, 1, ...
    /// A zero or negative length gives 0 instead of dividing by zero.
    /// </summary>
    public int2 PingPongSafe(in int2 length) => new(PingPongSafe(x, length.x), PingPongSafe(y, length.y));

    /// <summary>Same as <see cref="PingPongSafe(in int2)"/> with one length for every component.</summary>
    public int2 PingPongSafe(int length) => new(PingPongSafe(x, length), PingPongSafe(y, length));

    private static int PingPongSafe(int value, int length)
    {
        if (length <= 0)
        {
            return 0;
        }
        long period = (long)length * 2;
        long phase = value % period;
        if (phase < 0)
        {
            phase += period;
        }
        return (int)(phase <= length ? phase : period - phase);
    }

    // Component-wise, with C# int arithmetic: results wrap round and division by zero throws.
    public static int2 operator +(int2 a, int2 b) => new(a.x + b.x, a.y + b.y);
    public static int2 operator +(int2 a, int b) => new(a.x + b, a.y + b);
    public static int2 operator +(int a, int2 b) => new(a + b.x, a + b.y);
    public static int2 operator -(int2 a, int2 b) => new(a.x - b.x, a.y - b.y);
    public static int2 operator -(int2 a, int b) => new(a.x - b, a.y - b);
    public static int2 operator -(int a, int2 b) => new(a - b.x, a - b.y);
    public static int2 operator *(int2 a, int2 b) => new(a.x * b.x, a.y * b.y);
    public static int2 operator *(int2 a, int b) => new(a.x * b, a.y * b);
    public static int2 operator *(int a, int2 b) => new(a * b.x, a * b.y);
    public static int2 operator /(int2 a, int2 b) => new(a.x / b.x, a.y / b.y);
    public static int2 operator /(int2 a, int b) => new(a.x / b, a.y / b);
    public static int2 operator /(int a, int2 b) => new(a / b.x, a / b.y);
    public static int2 operator %(int2 a, int2 b) => new(a.x % b.x, a.y % b.y);
    public static int2 operator %(int2 a, int b) => new(a.x % b, a.y % b);
    public static int2 operator %(int a, int2 b) => new(a % b.x, a % b.y);
    public static int2 operator -(int2 v) => new(-v.x, -v.y);

    public static int2 operator &(int2 a, int2 b) => new(a.x & b.x, a.y & b.y);
    public static int2 operator |(int2 a, int2 b) => new(a.x | b.x, a.y | b.y);
    public static int2 operator ^(int2 a, int2 b) => new(a.x ^ b.x, a.y ^ b.y);
    public static int2 operator ~(int2 v) => new(~v.x, ~v.y);
    public static int2 operator <<(int2 v, int count) => new(v.x << count, v.y << count);
    public static int2 operator >>(int2 v, int count) => new(v.x >> count, v.y >> count);

    public static bool2 operator <(int2 a, int2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(int2 a, int2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(int2 a, int2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(int2 a, int2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(int2 a, int2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(int2 a, int2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator int2(int3 v) => new(v.x, v.y);
    public static explicit operator int2(int4 v) => new(v.x, v.y);
    public static explicit operator int2(int value) => new(value, value);
    public static implicit operator int2(byte2 v) => new(v.x, v.y);
    public static implicit operator int2(sbyte2 v) => new(v.x, v.y);
    public static implicit operator int2(short2 v) => new(v.x, v.y);
    public static implicit operator int2(ushort2 v) => new(v.x, v.y);
    public static explicit operator int2(uint2 v) => new((int)v.x, (int)v.y);
    public static explicit operator int2(long2 v) => new((int)v.x, (int)v.y);
    public static explicit operator int2(ulong2 v) => new((int)v.x, (int)v.y);
    public static explicit operator int2(float2 v) => new((int)v.x, (int)v.y);
    public static explicit operator int2(double2 v) => new((int)v.x, (int)v.y);

    public bool Equals(int2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is int2 other && Equals(other);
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
    public static bool TryParse(string? s, out int2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out int2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !int.TryParse(parts[0], style, provider, out int x)
            || !int.TryParse(parts[1], style, provider, out int y))
        {
            return false;
        }
        result = new int2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="int"/> components, <c>x, y, z</c>.</summary>
public readonly struct int3 : IEquatable<int3>, IFormattable
{
    public readonly int x;
    public readonly int y;
    public readonly int z;

    public int3(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static int3 Zero => default;
    public static int3 One => new(1, 1, 1);
    public static int3 MinValue => new(int.MinValue, int.MinValue, int.MinValue);
    public static int3 MaxValue => new(int.MaxValue, int.MaxValue, int.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public int3 Mask(in bool3 mask, in int3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    // Component-wise, with C# int arithmetic: results wrap round and division by zero throws.
    public static int3 operator +(int3 a, int3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static int3 operator +(int3 a, int b) => new(a.x + b, a.y + b, a.z + b);
    public static int3 operator +(int a, int3 b) => new(a + b.x, a + b.y, a + b.z);
    public static int3 operator -(int3 a, int3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static int3 operator -(int3 a, int b) => new(a.x - b, a.y - b, a.z - b);
    public static int3 operator -(int a, int3 b) => new(a - b.x, a - b.y, a - b.z);
    public static int3 operator *(int3 a, int3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static int3 operator *(int3 a, int b) => new(a.x * b, a.y * b, a.z * b);
    public static int3 operator *(int a, int3 b) => new(a * b.x, a * b.y, a * b.z);
    public static int3 operator /(int3 a, int3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static int3 operator /(int3 a, int b) => new(a.x / b, a.y / b, a.z / b);
    public static int3 operator /(int a, int3 b) => new(a / b.x, a / b.y, a / b.z);
    public static int3 operator %(int3 a, int3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static int3 operator %(int3 a, int b) => new(a.x % b, a.y % b, a.z % b);
    public static int3 operator %(int a, int3 b) => new(a % b.x, a % b.y, a % b.z);
    public static int3 operator -(int3 v) => new(-v.x, -v.y, -v.z);

    public static int3 operator &(int3 a, int3 b) => new(a.x & b.x, a.y & b.y, a.z & b.z);
    public static int3 operator |(int3 a, int3 b) => new(a.x | b.x, a.y | b.y, a.z | b.z);
    public static int3 operator ^(int3 a, int3 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
    public static int3 operator ~(int3 v) => new(~v.x, ~v.y, ~v.z);
    public static int3 operator <<(int3 v, int count) => new(v.x << count, v.y << count, v.z << count);
    public static int3 operator >>(int3 v, int count) => new(v.x >> count, v.y >> count, v.z >> count);

    public static bool3 operator <(int3 a, int3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(int3 a, int3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(int3 a, int3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(int3 a, int3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(int3 a, int3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(int3 a, int3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator int3(int2 v) => new(v.x, v.y, 0);
    public static explicit operator int3(int4 v) => new(v.x, v.y, v.z);
    public static explicit operator int3(int value) => new(value, value, value);
    public static implicit operator int3(byte3 v) => new(v.x, v.y, v.z);
    public static implicit operator int3(sbyte3 v) => new(v.x, v.y, v.z);
    public static implicit operator int3(short3 v) => new(v.x, v.y, v.z);
    public static implicit operator int3(ushort3 v) => new(v.x, v.y, v.z);
    public static explicit operator int3(uint3 v) => new((int)v.x, (int)v.y, (int)v.z);
    public static explicit operator int3(long3 v) => new((int)v.x, (int)v.y, (int)v.z);
    public static explicit operator int3(ulong3 v) => new((int)v.x, (int)v.y, (int)v.z);
    public static explicit operator int3(float3 v) => new((int)v.x, (int)v.y, (int)v.z);
    public static explicit operator int3(double3 v) => new((int)v.x, (int)v.y, (int)v.z);

    public bool Equals(int3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is int3 other && Equals(other);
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
    public static bool TryParse(string? s, out int3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out int3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !int.TryParse(parts[0], style, provider, out int x)
            || !int.TryParse(parts[1], style, provider, out int y)
            || !int.TryParse(parts[2], style, provider, out int z))
        {
            return false;
        }
        result = new int3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="int"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct int4 : IEquatable<int4>, IFormattable
{
    public readonly int x;
    public readonly int y;
    public readonly int z;
    public readonly int w;

    public int4(int x, int y, int z, int w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static int4 Zero => default;
    public static int4 One => new(1, 1, 1, 1);
    public static int4 MinValue => new(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
    public static int4 MaxValue => new(int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z + (double)w * w);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public int4 Mask(in bool4 mask, in int4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    // Component-wise, with C# int arithmetic: results wrap round and division by zero throws.
    public static int4 operator +(int4 a, int4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static int4 operator +(int4 a, int b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static int4 operator +(int a, int4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static int4 operator -(int4 a, int4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static int4 operator -(int4 a, int b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static int4 operator -(int a, int4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static int4 operator *(int4 a, int4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static int4 operator *(int4 a, int b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static int4 operator *(int a, int4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static int4 operator /(int4 a, int4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static int4 operator /(int4 a, int b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static int4 operator /(int a, int4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static int4 operator %(int4 a, int4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static int4 operator %(int4 a, int b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static int4 operator %(int a, int4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);
    public static int4 operator -(int4 v) => new(-v.x, -v.y, -v.z, -v.w);

    public static int4 operator &(int4 a, int4 b) => new(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
    public static int4 operator |(int4 a, int4 b) => new(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
    public static int4 operator ^(int4 a, int4 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
    public static int4 operator ~(int4 v) => new(~v.x, ~v.y, ~v.z, ~v.w);
    public static int4 operator <<(int4 v, int count) => new(v.x << count, v.y << count, v.z << count, v.w << count);
    public static int4 operator >>(int4 v, int count) => new(v.x >> count, v.y >> count, v.z >> count, v.w >> count);

    public static bool4 operator <(int4 a, int4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(int4 a, int4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(int4 a, int4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(int4 a, int4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(int4 a, int4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(int4 a, int4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator int4(int2 v) => new(v.x, v.y, 0, 0);
    public static implicit operator int4(int3 v) => new(v.x, v.y, v.z, 0);
    public static explicit operator int4(int value) => new(value, value, value, value);
    public static implicit operator int4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator int4(sbyte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator int4(short4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator int4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator int4(uint4 v) => new((int)v.x, (int)v.y, (int)v.z, (int)v.w);
    public static explicit operator int4(long4 v) => new((int)v.x, (int)v.y, (int)v.z, (int)v.w);
    public static explicit operator int4(ulong4 v) => new((int)v.x, (int)v.y, (int)v.z, (int)v.w);
    public static explicit operator int4(float4 v) => new((int)v.x, (int)v.y, (int)v.z, (int)v.w);
    public static explicit operator int4(double4 v) => new((int)v.x, (int)v.y, (int)v.z, (int)v.w);

    public bool Equals(int4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is int4 other && Equals(other);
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
    public static bool TryParse(string? s, out int4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out int4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !int.TryParse(parts[0], style, provider, out int x)
            || !int.TryParse(parts[1], style, provider, out int y)
            || !int.TryParse(parts[2], style, provider, out int z)
            || !int.TryParse(parts[3], style, provider, out int w))
        {
            return false;
        }
        result = new int4(x, y, z, w);
        return true;
    }
}
