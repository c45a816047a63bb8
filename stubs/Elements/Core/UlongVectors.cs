// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="ulong"/> components, <c>x, y</c>.</summary>
public readonly struct ulong2 : IEquatable<ulong2>, IFormattable
{
    public readonly ulong x;
    public readonly ulong y;

    public ulong2(ulong x, ulong y)
    {
        this.x = x;
        this.y = y;
    }

    public static ulong2 Zero => default;
    public static ulong2 One => new(1UL, 1UL);
    public static ulong2 MinValue => new(ulong.MinValue, ulong.MinValue);
    public static ulong2 MaxValue => new(ulong.MaxValue, ulong.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public ulong2 Mask(in bool2 mask, in ulong2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    /// <summary>
    /// Bounces each component back and forth between 0 and the matching component of
    /// <paramref name="length"/>: 0, 1, .., length, length - 1, .., 0, 1, ...
    /// A zero length gives 0 instead of dividing by zero.
    /// </summary>
    public ulong2 PingPongSafe(in ulong2 length) => new(PingPongSafe(x, length.x), PingPongSafe(y, length.y));

    /// <summary>Same as <see cref="PingPongSafe(in ulong2)"/> with one length for every component.</summary>
    public ulong2 PingPongSafe(ulong length) => new(PingPongSafe(x, length), PingPongSafe(y, length));

    private static ulong PingPongSafe(ulong value, ulong length)
    {
        if (length == 0)
        {
            return 0;
        }
        UInt128 period = (UInt128)length * 2;
        UInt128 phase = value % period;
        return (ulong)(phase <= length ? phase : period - phase);
    }

    // Component-wise, with C# ulong arithmetic: results wrap round and division by zero throws.
    public static ulong2 operator +(ulong2 a, ulong2 b) => new(a.x + b.x, a.y + b.y);
    public static ulong2 operator +(ulong2 a, ulong b) => new(a.x + b, a.y + b);
    public static ulong2 operator +(ulong a, ulong2 b) => new(a + b.x, a + b.y);
    public static ulong2 operator -(ulong2 a, ulong2 b) => new(a.x - b.x, a.y - b.y);
    public static ulong2 operator -(ulong2 a, ulong b) => new(a.x - b, a.y - b);
    public static ulong2 operator -(ulong a, ulong2 b) => new(a - b.x, a - b.y);
    public static ulong2 operator *(ulong2 a, ulong2 b) => new(a.x * b.x, a.y * b.y);
    public static ulong2 operator *(ulong2 a, ulong b) => new(a.x * b, a.y * b);
    public static ulong2 operator *(ulong a, ulong2 b) => new(a * b.x, a * b.y);
    public static ulong2 operator /(ulong2 a, ulong2 b) => new(a.x / b.x, a.y / b.y);
    public static ulong2 operator /(ulong2 a, ulong b) => new(a.x / b, a.y / b);
    public static ulong2 operator /(ulong a, ulong2 b) => new(a / b.x, a / b.y);
    public static ulong2 operator %(ulong2 a, ulong2 b) => new(a.x % b.x, a.y % b.y);
    public static ulong2 operator %(ulong2 a, ulong b) => new(a.x % b, a.y % b);
    public static ulong2 operator %(ulong a, ulong2 b) => new(a % b.x, a % b.y);

    public static ulong2 operator &(ulong2 a, ulong2 b) => new(a.x & b.x, a.y & b.y);
    public static ulong2 operator |(ulong2 a, ulong2 b) => new(a.x | b.x, a.y | b.y);
    public static ulong2 operator ^(ulong2 a, ulong2 b) => new(a.x ^ b.x, a.y ^ b.y);
    public static ulong2 operator ~(ulong2 v) => new(~v.x, ~v.y);
    public static ulong2 operator <<(ulong2 v, int count) => new(v.x << count, v.y << count);
    public static ulong2 operator >>(ulong2 v, int count) => new(v.x >> count, v.y >> count);

    public static bool2 operator <(ulong2 a, ulong2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(ulong2 a, ulong2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(ulong2 a, ulong2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(ulong2 a, ulong2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(ulong2 a, ulong2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(ulong2 a, ulong2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator ulong2(ulong3 v) => new(v.x, v.y);
    public static explicit operator ulong2(ulong4 v) => new(v.x, v.y);
    public static explicit operator ulong2(ulong value) => new(value, value);
    public static implicit operator ulong2(byte2 v) => new(v.x, v.y);
    public static explicit operator ulong2(sbyte2 v) => new((ulong)v.x, (ulong)v.y);
    public static explicit operator ulong2(short2 v) => new((ulong)v.x, (ulong)v.y);
    public static implicit operator ulong2(ushort2 v) => new(v.x, v.y);
    public static explicit operator ulong2(int2 v) => new((ulong)v.x, (ulong)v.y);
    public static implicit operator ulong2(uint2 v) => new(v.x, v.y);
    public static explicit operator ulong2(long2 v) => new((ulong)v.x, (ulong)v.y);
    public static explicit operator ulong2(float2 v) => new((ulong)v.x, (ulong)v.y);
    public static explicit operator ulong2(double2 v) => new((ulong)v.x, (ulong)v.y);

    public bool Equals(ulong2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is ulong2 other && Equals(other);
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
    public static bool TryParse(string? s, out ulong2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ulong2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !ulong.TryParse(parts[0], style, provider, out ulong x)
            || !ulong.TryParse(parts[1], style, provider, out ulong y))
        {
            return false;
        }
        result = new ulong2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="ulong"/> components, <c>x, y, z</c>.</summary>
public readonly struct ulong3 : IEquatable<ulong3>, IFormattable
{
    public readonly ulong x;
    public readonly ulong y;
    public readonly ulong z;

    public ulong3(ulong x, ulong y, ulong z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static ulong3 Zero => default;
    public static ulong3 One => new(1UL, 1UL, 1UL);
    public static ulong3 MinValue => new(ulong.MinValue, ulong.MinValue, ulong.MinValue);
    public static ulong3 MaxValue => new(ulong.MaxValue, ulong.MaxValue, ulong.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public ulong3 Mask(in bool3 mask, in ulong3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    // Component-wise, with C# ulong arithmetic: results wrap round and division by zero throws.
    public static ulong3 operator +(ulong3 a, ulong3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static ulong3 operator +(ulong3 a, ulong b) => new(a.x + b, a.y + b, a.z + b);
    public static ulong3 operator +(ulong a, ulong3 b) => new(a + b.x, a + b.y, a + b.z);
    public static ulong3 operator -(ulong3 a, ulong3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static ulong3 operator -(ulong3 a, ulong b) => new(a.x - b, a.y - b, a.z - b);
    public static ulong3 operator -(ulong a, ulong3 b) => new(a - b.x, a - b.y, a - b.z);
    public static ulong3 operator *(ulong3 a, ulong3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static ulong3 operator *(ulong3 a, ulong b) => new(a.x * b, a.y * b, a.z * b);
    public static ulong3 operator *(ulong a, ulong3 b) => new(a * b.x, a * b.y, a * b.z);
    public static ulong3 operator /(ulong3 a, ulong3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static ulong3 operator /(ulong3 a, ulong b) => new(a.x / b, a.y / b, a.z / b);
    public static ulong3 operator /(ulong a, ulong3 b) => new(a / b.x, a / b.y, a / b.z);
    public static ulong3 operator %(ulong3 a, ulong3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static ulong3 operator %(ulong3 a, ulong b) => new(a.x % b, a.y % b, a.z % b);
    public static ulong3 operator %(ulong a, ulong3 b) => new(a % b.x, a % b.y, a % b.z);

    public static ulong3 operator &(ulong3 a, ulong3 b) => new(a.x & b.x, a.y & b.y, a.z & b.z);
    public static ulong3 operator |(ulong3 a, ulong3 b) => new(a.x | b.x, a.y | b.y, a.z | b.z);
    public static ulong3 operator ^(ulong3 a, ulong3 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
    public static ulong3 operator ~(ulong3 v) => new(~v.x, ~v.y, ~v.z);
    public static ulong3 operator <<(ulong3 v, int count) => new(v.x << count, v.y << count, v.z << count);
    public static ulong3 operator >>(ulong3 v, int count) => new(v.x >> count, v.y >> count, v.z >> count);

    public static bool3 operator <(ulong3 a, ulong3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(ulong3 a, ulong3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(ulong3 a, ulong3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(ulong3 a, ulong3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(ulong3 a, ulong3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(ulong3 a, ulong3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator ulong3(ulong2 v) => new(v.x, v.y, 0UL);
    public static explicit operator ulong3(ulong4 v) => new(v.x, v.y, v.z);
    public static explicit operator ulong3(ulong value) => new(value, value, value);
    public static implicit operator ulong3(byte3 v) => new(v.x, v.y, v.z);
    public static explicit operator ulong3(sbyte3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);
    public static explicit operator ulong3(short3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);
    public static implicit operator ulong3(ushort3 v) => new(v.x, v.y, v.z);
    public static explicit operator ulong3(int3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);
    public static implicit operator ulong3(uint3 v) => new(v.x, v.y, v.z);
    public static explicit operator ulong3(long3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);
    public static explicit operator ulong3(float3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);
    public static explicit operator ulong3(double3 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z);

    public bool Equals(ulong3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is ulong3 other && Equals(other);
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
    public static bool TryParse(string? s, out ulong3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ulong3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !ulong.TryParse(parts[0], style, provider, out ulong x)
            || !ulong.TryParse(parts[1], style, provider, out ulong y)
            || !ulong.TryParse(parts[2], style, provider, out ulong z))
        {
            return false;
        }
        result = new ulong3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="ulong"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct ulong4 : IEquatable<ulong4>, IFormattable
{
    public readonly ulong x;
    public readonly ulong y;
    public readonly ulong z;
    public readonly ulong w;

    public ulong4(ulong x, ulong y, ulong z, ulong w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static ulong4 Zero => default;
    public static ulong4 One => new(1UL, 1UL, 1UL, 1UL);
    public static ulong4 MinValue => new(ulong.MinValue, ulong.MinValue, ulong.MinValue, ulong.MinValue);
    public static ulong4 MaxValue => new(ulong.MaxValue, ulong.MaxValue, ulong.MaxValue, ulong.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z + (double)w * w);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public ulong4 Mask(in bool4 mask, in ulong4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    // Component-wise, with C# ulong arithmetic: results wrap round and division by zero throws.
    public static ulong4 operator +(ulong4 a, ulong4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static ulong4 operator +(ulong4 a, ulong b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static ulong4 operator +(ulong a, ulong4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static ulong4 operator -(ulong4 a, ulong4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static ulong4 operator -(ulong4 a, ulong b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static ulong4 operator -(ulong a, ulong4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static ulong4 operator *(ulong4 a, ulong4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static ulong4 operator *(ulong4 a, ulong b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static ulong4 operator *(ulong a, ulong4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static ulong4 operator /(ulong4 a, ulong4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static ulong4 operator /(ulong4 a, ulong b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static ulong4 operator /(ulong a, ulong4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static ulong4 operator %(ulong4 a, ulong4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static ulong4 operator %(ulong4 a, ulong b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static ulong4 operator %(ulong a, ulong4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);

    public static ulong4 operator &(ulong4 a, ulong4 b) => new(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
    public static ulong4 operator |(ulong4 a, ulong4 b) => new(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
    public static ulong4 operator ^(ulong4 a, ulong4 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
    public static ulong4 operator ~(ulong4 v) => new(~v.x, ~v.y, ~v.z, ~v.w);
    public static ulong4 operator <<(ulong4 v, int count) => new(v.x << count, v.y << count, v.z << count, v.w << count);
    public static ulong4 operator >>(ulong4 v, int count) => new(v.x >> count, v.y >> count, v.z >> count, v.w >> count);

    public static bool4 operator <(ulong4 a, ulong4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(ulong4 a, ulong4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(ulong4 a, ulong4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(ulong4 a, ulong4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(ulong4 a, ulong4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(ulong4 a, ulong4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator ulong4(ulong2 v) => new(v.x, v.y, 0UL, 0UL);
    public static implicit operator ulong4(ulong3 v) => new(v.x, v.y, v.z, 0UL);
    public static explicit operator ulong4(ulong value) => new(value, value, value, value);
    public static implicit operator ulong4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator ulong4(sbyte4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
    public static explicit operator ulong4(short4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
    public static implicit operator ulong4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator ulong4(int4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
    public static implicit operator ulong4(uint4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator ulong4(long4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
    public static explicit operator ulong4(float4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
    public static explicit operator ulong4(double4 v) => new((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);

    public bool Equals(ulong4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is ulong4 other && Equals(other);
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
    public static bool TryParse(string? s, out ulong4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out ulong4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !ulong.TryParse(parts[0], style, provider, out ulong x)
            || !ulong.TryParse(parts[1], style, provider, out ulong y)
            || !ulong.TryParse(parts[2], style, provider, out ulong z)
            || !ulong.TryParse(parts[3], style, provider, out ulong w))
        {
            return false;
        }
        result = new ulong4(x, y, z, w);
        return true;
    }
}
