// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="long"/> components, <c>x, y</c>.</summary>
public readonly struct long2 : IEquatable<long2>, IFormattable
{
    public readonly long x;
    public readonly long y;

    public long2(long x, long y)
    {
        this.x = x;
        this.y = y;
    }

    public static long2 Zero => default;
    public static long2 One => new(1L, 1L);
    public static long2 MinValue => new(long.MinValue, long.MinValue);
    public static long2 MaxValue => new(long.MaxValue, long.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public long2 Mask(in bool2 mask, in long2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    /// <summary>-1, 0 or 1 per component by its sign.</summary>
    public long2 Sign() => new((long)Math.Sign(x), (long)Math.Sign(y));

    /// <summary>
    /// Bounces each component back and forth between 0 and the matching component of
    /// <paramref name="length"/>: 0, 1, .., length, length - 1, .., 0, 1, ...
    /// A zero or negative length gives 0 instead of dividing by zero.
    /// </summary>
    public long2 PingPongSafe(in long2 length) => new(PingPongSafe(x, length.x), PingPongSafe(y, length.y));

    /// <summary>Same as <see cref="PingPongSafe(in long2)"/> with one length for every component.</summary>
    public long2 PingPongSafe(long length) => new(PingPongSafe(x, length), PingPongSafe(y, length));

    private static long PingPongSafe(long value, long length)
    {
        if (length <= 0)
        {
            return 0;
        }
        Int128 period = (Int128)length * 2;
        Int128 phase = value % period;
        if (phase < 0)
        {
            phase += period;
        }
        return (long)(phase <= length ? phase : period - phase);
    }

    // Component-wise, with C# long arithmetic: results wrap round and division by zero throws.
    public static long2 operator +(long2 a, long2 b) => new(a.x + b.x, a.y + b.y);
    public static long2 operator +(long2 a, long b) => new(a.x + b, a.y + b);
    public static long2 operator +(long a, long2 b) => new(a + b.x, a + b.y);
    public static long2 operator -(long2 a, long2 b) => new(a.x - b.x, a.y - b.y);
    public static long2 operator -(long2 a, long b) => new(a.x - b, a.y - b);
    public static long2 operator -(long a, long2 b) => new(a - b.x, a - b.y);
    public static long2 operator *(long2 a, long2 b) => new(a.x * b.x, a.y * b.y);
    public static long2 operator *(long2 a, long b) => new(a.x * b, a.y * b);
    public static long2 operator *(long a, long2 b) => new(a * b.x, a * b.y);
    public static long2 operator /(long2 a, long2 b) => new(a.x / b.x, a.y / b.y);
    public static long2 operator /(long2 a, long b) => new(a.x / b, a.y / b);
    public static long2 operator /(long a, long2 b) => new(a / b.x, a / b.y);
    public static long2 operator %(long2 a, long2 b) => new(a.x % b.x, a.y % b.y);
    public static long2 operator %(long2 a, long b) => new(a.x % b, a.y % b);
    public static long2 operator %(long a, long2 b) => new(a % b.x, a % b.y);
    public static long2 operator -(long2 v) => new(-v.x, -v.y);

    public static long2 operator &(long2 a, long2 b) => new(a.x & b.x, a.y & b.y);
    public static long2 operator |(long2 a, long2 b) => new(a.x | b.x, a.y | b.y);
    public static long2 operator ^(long2 a, long2 b) => new(a.x ^ b.x, a.y ^ b.y);
    public static long2 operator ~(long2 v) => new(~v.x, ~v.y);
    public static long2 operator <<(long2 v, int count) => new(v.x << count, v.y << count);
    public static long2 operator >>(long2 v, int count) => new(v.x >> count, v.y >> count);

    public static bool2 operator <(long2 a, long2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(long2 a, long2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(long2 a, long2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(long2 a, long2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(long2 a, long2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(long2 a, long2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator long2(long3 v) => new(v.x, v.y);
    public static explicit operator long2(long4 v) => new(v.x, v.y);
    public static explicit operator long2(long value) => new(value, value);
    public static implicit operator long2(byte2 v) => new(v.x, v.y);
    public static implicit operator long2(sbyte2 v) => new(v.x, v.y);
    public static implicit operator long2(short2 v) => new(v.x, v.y);
    public static implicit operator long2(ushort2 v) => new(v.x, v.y);
    public static implicit operator long2(int2 v) => new(v.x, v.y);
    public static implicit operator long2(uint2 v) => new(v.x, v.y);
    public static explicit operator long2(ulong2 v) => new((long)v.x, (long)v.y);
    public static explicit operator long2(float2 v) => new((long)v.x, (long)v.y);
    public static explicit operator long2(double2 v) => new((long)v.x, (long)v.y);

    public bool Equals(long2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is long2 other && Equals(other);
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
    public static bool TryParse(string? s, out long2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out long2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !long.TryParse(parts[0], style, provider, out long x)
            || !long.TryParse(parts[1], style, provider, out long y))
        {
            return false;
        }
        result = new long2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="long"/> components, <c>x, y, z</c>.</summary>
public readonly struct long3 : IEquatable<long3>, IFormattable
{
    public readonly long x;
    public readonly long y;
    public readonly long z;

    public long3(long x, long y, long z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static long3 Zero => default;
    public static long3 One => new(1L, 1L, 1L);
    public static long3 MinValue => new(long.MinValue, long.MinValue, long.MinValue);
    public static long3 MaxValue => new(long.MaxValue, long.MaxValue, long.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public long3 Mask(in bool3 mask, in long3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    // Component-wise, with C# long arithmetic: results wrap round and division by zero throws.
    public static long3 operator +(long3 a, long3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static long3 operator +(long3 a, long b) => new(a.x + b, a.y + b, a.z + b);
    public static long3 operator +(long a, long3 b) => new(a + b.x, a + b.y, a + b.z);
    public static long3 operator -(long3 a, long3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static long3 operator -(long3 a, long b) => new(a.x - b, a.y - b, a.z - b);
    public static long3 operator -(long a, long3 b) => new(a - b.x, a - b.y, a - b.z);
    public static long3 operator *(long3 a, long3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static long3 operator *(long3 a, long b) => new(a.x * b, a.y * b, a.z * b);
    public static long3 operator *(long a, long3 b) => new(a * b.x, a * b.y, a * b.z);
    public static long3 operator /(long3 a, long3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static long3 operator /(long3 a, long b) => new(a.x / b, a.y / b, a.z / b);
    public static long3 operator /(long a, long3 b) => new(a / b.x, a / b.y, a / b.z);
    public static long3 operator %(long3 a, long3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static long3 operator %(long3 a, long b) => new(a.x % b, a.y % b, a.z % b);
    public static long3 operator %(long a, long3 b) => new(a % b.x, a % b.y, a % b.z);
    public static long3 operator -(long3 v) => new(-v.x, -v.y, -v.z);

    public static long3 operator &(long3 a, long3 b) => new(a.x & b.x, a.y & b.y, a.z & b.z);
    public static long3 operator |(long3 a, long3 b) => new(a.x | b.x, a.y | b.y, a.z | b.z);
    public static long3 operator ^(long3 a, long3 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
    public static long3 operator ~(long3 v) => new(~v.x, ~v.y, ~v.z);
    public static long3 operator <<(long3 v, int count) => new(v.x << count, v.y << count, v.z << count);
    public static long3 operator >>(long3 v, int count) => new(v.x >> count, v.y >> count, v.z >> count);

    public static bool3 operator <(long3 a, long3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(long3 a, long3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(long3 a, long3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(long3 a, long3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(long3 a, long3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(long3 a, long3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator long3(long2 v) => new(v.x, v.y, 0L);
    public static explicit operator long3(long4 v) => new(v.x, v.y, v.z);
    public static explicit operator long3(long value) => new(value, value, value);
    public static implicit operator long3(byte3 v) => new(v.x, v.y, v.z);
    public static implicit operator long3(sbyte3 v) => new(v.x, v.y, v.z);
    public static implicit operator long3(short3 v) => new(v.x, v.y, v.z);
    public static implicit operator long3(ushort3 v) => new(v.x, v.y, v.z);
    public static implicit operator long3(int3 v) => new(v.x, v.y, v.z);
    public static implicit operator long3(uint3 v) => new(v.x, v.y, v.z);
    public static explicit operator long3(ulong3 v) => new((long)v.x, (long)v.y, (long)v.z);
    public static explicit operator long3(float3 v) => new((long)v.x, (long)v.y, (long)v.z);
    public static explicit operator long3(double3 v) => new((long)v.x, (long)v.y, (long)v.z);

    public bool Equals(long3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is long3 other && Equals(other);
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
    public static bool TryParse(string? s, out long3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out long3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !long.TryParse(parts[0], style, provider, out long x)
            || !long.TryParse(parts[1], style, provider, out long y)
            || !long.TryParse(parts[2], style, provider, out long z))
        {
            return false;
        }
        result = new long3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="long"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct long4 : IEquatable<long4>, IFormattable
{
    public readonly long x;
    public readonly long y;
    public readonly long z;
    public readonly long w;

    public long4(long x, long y, long z, long w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static long4 Zero => default;
    public static long4 One => new(1L, 1L, 1L, 1L);
    public static long4 MinValue => new(long.MinValue, long.MinValue, long.MinValue, long.MinValue);
    public static long4 MaxValue => new(long.MaxValue, long.MaxValue, long.MaxValue, long.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z + (double)w * w);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public long4 Mask(in bool4 mask, in long4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    // Component-wise, with C# long arithmetic: results wrap round and division by zero throws.
    public static long4 operator +(long4 a, long4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static long4 operator +(long4 a, long b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static long4 operator +(long a, long4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static long4 operator -(long4 a, long4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static long4 operator -(long4 a, long b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static long4 operator -(long a, long4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static long4 operator *(long4 a, long4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static long4 operator *(long4 a, long b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static long4 operator *(long a, long4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static long4 operator /(long4 a, long4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static long4 operator /(long4 a, long b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static long4 operator /(long a, long4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static long4 operator %(long4 a, long4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static long4 operator %(long4 a, long b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static long4 operator %(long a, long4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);
    public static long4 operator -(long4 v) => new(-v.x, -v.y, -v.z, -v.w);

    public static long4 operator &(long4 a, long4 b) => new(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
    public static long4 operator |(long4 a, long4 b) => new(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
    public static long4 operator ^(long4 a, long4 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
    public static long4 operator ~(long4 v) => new(~v.x, ~v.y, ~v.z, ~v.w);
    public static long4 operator <<(long4 v, int count) => new(v.x << count, v.y << count, v.z << count, v.w << count);
    public static long4 operator >>(long4 v, int count) => new(v.x >> count, v.y >> count, v.z >> count, v.w >> count);

    public static bool4 operator <(long4 a, long4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(long4 a, long4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(long4 a, long4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(long4 a, long4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(long4 a, long4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(long4 a, long4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator long4(long2 v) => new(v.x, v.y, 0L, 0L);
    public static implicit operator long4(long3 v) => new(v.x, v.y, v.z, 0L);
    public static explicit operator long4(long value) => new(value, value, value, value);
    public static implicit operator long4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator long4(sbyte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator long4(short4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator long4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator long4(int4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator long4(uint4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator long4(ulong4 v) => new((long)v.x, (long)v.y, (long)v.z, (long)v.w);
    public static explicit operator long4(float4 v) => new((long)v.x, (long)v.y, (long)v.z, (long)v.w);
    public static explicit operator long4(double4 v) => new((long)v.x, (long)v.y, (long)v.z, (long)v.w);

    public bool Equals(long4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is long4 other && Equals(other);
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
    public static bool TryParse(string? s, out long4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out long4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !long.TryParse(parts[0], style, provider, out long x)
            || !long.TryParse(parts[1], style, provider, out long y)
            || !long.TryParse(parts[2], style, provider, out long z)
            || !long.TryParse(parts[3], style, provider, out long w))
        {
            return false;
        }
        result = new long4(x, y, z, w);
        return true;
    }
}
