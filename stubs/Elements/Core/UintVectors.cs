// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="uint"/> components, <c>x, y</c>.</summary>
public readonly struct uint2 : IEquatable<uint2>, IFormattable
{
    public readonly uint x;
    public readonly uint y;

    public uint2(uint x, uint y)
    {
        this.x = x;
        this.y = y;
    }

    public static uint2 Zero => default;
    public static uint2 One => new(1u, 1u);
    public static uint2 MinValue => new(uint.MinValue, uint.MinValue);
    public static uint2 MaxValue => new(uint.MaxValue, uint.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public uint2 Mask(in bool2 mask, in uint2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    /// <summary>
    /// Bounces each component back and forth between 0 and the matching component of
    /// <paramref name="length"/>: 0, 1, .., length, length - 1, .., 0, 1, ...
    /// A zero length gives 0 instead of dividing by zero.
    /// </summary>
    public uint2 PingPongSafe(in uint2 length) => new(PingPongSafe(x, length.x), PingPongSafe(y, length.y));

    /// <summary>Same as <see cref="PingPongSafe(in uint2)"/> with one length for every component.</summary>
    public uint2 PingPongSafe(uint length) => new(PingPongSafe(x, length), PingPongSafe(y, length));

    private static uint PingPongSafe(uint value, uint length)
    {
        if (length == 0)
        {
            return 0;
        }
        ulong period = (ulong)length * 2;
        ulong phase = value % period;
        return (uint)(phase <= length ? phase : period - phase);
    }

    // Component-wise, with C# uint arithmetic: results wrap round and division by zero throws.
    public static uint2 operator +(uint2 a, uint2 b) => new(a.x + b.x, a.y + b.y);
    public static uint2 operator +(uint2 a, uint b) => new(a.x + b, a.y + b);
    public static uint2 operator +(uint a, uint2 b) => new(a + b.x, a + b.y);
    public static uint2 operator -(uint2 a, uint2 b) => new(a.x - b.x, a.y - b.y);
    public static uint2 operator -(uint2 a, uint b) => new(a.x - b, a.y - b);
    public static uint2 operator -(uint a, uint2 b) => new(a - b.x, a - b.y);
    public static uint2 operator *(uint2 a, uint2 b) => new(a.x * b.x, a.y * b.y);
    public static uint2 operator *(uint2 a, uint b) => new(a.x * b, a.y * b);
    public static uint2 operator *(uint a, uint2 b) => new(a * b.x, a * b.y);
    public static uint2 operator /(uint2 a, uint2 b) => new(a.x / b.x, a.y / b.y);
    public static uint2 operator /(uint2 a, uint b) => new(a.x / b, a.y / b);
    public static uint2 operator /(uint a, uint2 b) => new(a / b.x, a / b.y);
    public static uint2 operator %(uint2 a, uint2 b) => new(a.x % b.x, a.y % b.y);
    public static uint2 operator %(uint2 a, uint b) => new(a.x % b, a.y % b);
    public static uint2 operator %(uint a, uint2 b) => new(a % b.x, a % b.y);

    public static uint2 operator &(uint2 a, uint2 b) => new(a.x & b.x, a.y & b.y);
    public static uint2 operator |(uint2 a, uint2 b) => new(a.x | b.x, a.y | b.y);
    public static uint2 operator ^(uint2 a, uint2 b) => new(a.x ^ b.x, a.y ^ b.y);
    public static uint2 operator ~(uint2 v) => new(~v.x, ~v.y);
    public static uint2 operator <<(uint2 v, int count) => new(v.x << count, v.y << count);
    public static uint2 operator >>(uint2 v, int count) => new(v.x >> count, v.y >> count);

    public static bool2 operator <(uint2 a, uint2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(uint2 a, uint2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(uint2 a, uint2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(uint2 a, uint2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(uint2 a, uint2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(uint2 a, uint2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator uint2(uint3 v) => new(v.x, v.y);
    public static explicit operator uint2(uint4 v) => new(v.x, v.y);
    public static explicit operator uint2(uint value) => new(value, value);
    public static implicit operator uint2(byte2 v) => new(v.x, v.y);
    public static explicit operator uint2(sbyte2 v) => new((uint)v.x, (uint)v.y);
    public static explicit operator uint2(short2 v) => new((uint)v.x, (uint)v.y);
    public static implicit operator uint2(ushort2 v) => new(v.x, v.y);
    public static explicit operator uint2(int2 v) => new((uint)v.x, (uint)v.y);
    public static explicit operator uint2(long2 v) => new((uint)v.x, (uint)v.y);
    public static explicit operator uint2(ulong2 v) => new((uint)v.x, (uint)v.y);
    public static explicit operator uint2(float2 v) => new((uint)v.x, (uint)v.y);
    public static explicit operator uint2(double2 v) => new((uint)v.x, (uint)v.y);

    public bool Equals(uint2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is uint2 other && Equals(other);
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
    public static bool TryParse(string? s, out uint2 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out uint2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !uint.TryParse(parts[0], style, provider, out uint x)
            || !uint.TryParse(parts[1], style, provider, out uint y))
        {
            return false;
        }
        result = new uint2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="uint"/> components, <c>x, y, z</c>.</summary>
public readonly struct uint3 : IEquatable<uint3>, IFormattable
{
    public readonly uint x;
    public readonly uint y;
    public readonly uint z;

    public uint3(uint x, uint y, uint z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static uint3 Zero => default;
    public static uint3 One => new(1u, 1u, 1u);
    public static uint3 MinValue => new(uint.MinValue, uint.MinValue, uint.MinValue);
    public static uint3 MaxValue => new(uint.MaxValue, uint.MaxValue, uint.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public uint3 Mask(in bool3 mask, in uint3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    // Component-wise, with C# uint arithmetic: results wrap round and division by zero throws.
    public static uint3 operator +(uint3 a, uint3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static uint3 operator +(uint3 a, uint b) => new(a.x + b, a.y + b, a.z + b);
    public static uint3 operator +(uint a, uint3 b) => new(a + b.x, a + b.y, a + b.z);
    public static uint3 operator -(uint3 a, uint3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static uint3 operator -(uint3 a, uint b) => new(a.x - b, a.y - b, a.z - b);
    public static uint3 operator -(uint a, uint3 b) => new(a - b.x, a - b.y, a - b.z);
    public static uint3 operator *(uint3 a, uint3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static uint3 operator *(uint3 a, uint b) => new(a.x * b, a.y * b, a.z * b);
    public static uint3 operator *(uint a, uint3 b) => new(a * b.x, a * b.y, a * b.z);
    public static uint3 operator /(uint3 a, uint3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static uint3 operator /(uint3 a, uint b) => new(a.x / b, a.y / b, a.z / b);
    public static uint3 operator /(uint a, uint3 b) => new(a / b.x, a / b.y, a / b.z);
    public static uint3 operator %(uint3 a, uint3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static uint3 operator %(uint3 a, uint b) => new(a.x % b, a.y % b, a.z % b);
    public static uint3 operator %(uint a, uint3 b) => new(a % b.x, a % b.y, a % b.z);

    public static uint3 operator &(uint3 a, uint3 b) => new(a.x & b.x, a.y & b.y, a.z & b.z);
    public static uint3 operator |(uint3 a, uint3 b) => new(a.x | b.x, a.y | b.y, a.z | b.z);
    public static uint3 operator ^(uint3 a, uint3 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
    public static uint3 operator ~(uint3 v) => new(~v.x, ~v.y, ~v.z);
    public static uint3 operator <<(uint3 v, int count) => new(v.x << count, v.y << count, v.z << count);
    public static uint3 operator >>(uint3 v, int count) => new(v.x >> count, v.y >> count, v.z >> count);

    public static bool3 operator <(uint3 a, uint3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(uint3 a, uint3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(uint3 a, uint3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(uint3 a, uint3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(uint3 a, uint3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(uint3 a, uint3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator uint3(uint2 v) => new(v.x, v.y, 0u);
    public static explicit operator uint3(uint4 v) => new(v.x, v.y, v.z);
    public static explicit operator uint3(uint value) => new(value, value, value);
    public static implicit operator uint3(byte3 v) => new(v.x, v.y, v.z);
    public static explicit operator uint3(sbyte3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static explicit operator uint3(short3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static implicit operator uint3(ushort3 v) => new(v.x, v.y, v.z);
    public static explicit operator uint3(int3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static explicit operator uint3(long3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static explicit operator uint3(ulong3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static explicit operator uint3(float3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);
    public static explicit operator uint3(double3 v) => new((uint)v.x, (uint)v.y, (uint)v.z);

    public bool Equals(uint3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is uint3 other && Equals(other);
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
    public static bool TryParse(string? s, out uint3 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out uint3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !uint.TryParse(parts[0], style, provider, out uint x)
            || !uint.TryParse(parts[1], style, provider, out uint y)
            || !uint.TryParse(parts[2], style, provider, out uint z))
        {
            return false;
        }
        result = new uint3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="uint"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct uint4 : IEquatable<uint4>, IFormattable
{
    public readonly uint x;
    public readonly uint y;
    public readonly uint z;
    public readonly uint w;

    public uint4(uint x, uint y, uint z, uint w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static uint4 Zero => default;
    public static uint4 One => new(1u, 1u, 1u, 1u);
    public static uint4 MinValue => new(uint.MinValue, uint.MinValue, uint.MinValue, uint.MinValue);
    public static uint4 MaxValue => new(uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue);

    /// <summary>The squared length, computed in double precision so it cannot overflow.</summary>
    public float SqrMagnitude => (float)((double)x * x + (double)y * y + (double)z * z + (double)w * w);
    public float Magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public uint4 Mask(in bool4 mask, in uint4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    // Component-wise, with C# uint arithmetic: results wrap round and division by zero throws.
    public static uint4 operator +(uint4 a, uint4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static uint4 operator +(uint4 a, uint b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static uint4 operator +(uint a, uint4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static uint4 operator -(uint4 a, uint4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static uint4 operator -(uint4 a, uint b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static uint4 operator -(uint a, uint4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static uint4 operator *(uint4 a, uint4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static uint4 operator *(uint4 a, uint b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static uint4 operator *(uint a, uint4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static uint4 operator /(uint4 a, uint4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static uint4 operator /(uint4 a, uint b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static uint4 operator /(uint a, uint4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static uint4 operator %(uint4 a, uint4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static uint4 operator %(uint4 a, uint b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static uint4 operator %(uint a, uint4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);

    public static uint4 operator &(uint4 a, uint4 b) => new(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
    public static uint4 operator |(uint4 a, uint4 b) => new(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
    public static uint4 operator ^(uint4 a, uint4 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
    public static uint4 operator ~(uint4 v) => new(~v.x, ~v.y, ~v.z, ~v.w);
    public static uint4 operator <<(uint4 v, int count) => new(v.x << count, v.y << count, v.z << count, v.w << count);
    public static uint4 operator >>(uint4 v, int count) => new(v.x >> count, v.y >> count, v.z >> count, v.w >> count);

    public static bool4 operator <(uint4 a, uint4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(uint4 a, uint4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(uint4 a, uint4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(uint4 a, uint4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(uint4 a, uint4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(uint4 a, uint4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator uint4(uint2 v) => new(v.x, v.y, 0u, 0u);
    public static implicit operator uint4(uint3 v) => new(v.x, v.y, v.z, 0u);
    public static explicit operator uint4(uint value) => new(value, value, value, value);
    public static implicit operator uint4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator uint4(sbyte4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static explicit operator uint4(short4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static implicit operator uint4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator uint4(int4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static explicit operator uint4(long4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static explicit operator uint4(ulong4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static explicit operator uint4(float4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
    public static explicit operator uint4(double4 v) => new((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);

    public bool Equals(uint4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is uint4 other && Equals(other);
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
    public static bool TryParse(string? s, out uint4 result) =>
        TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out uint4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !uint.TryParse(parts[0], style, provider, out uint x)
            || !uint.TryParse(parts[1], style, provider, out uint y)
            || !uint.TryParse(parts[2], style, provider, out uint z)
            || !uint.TryParse(parts[3], style, provider, out uint w))
        {
            return false;
        }
        result = new uint4(x, y, z, w);
        return true;
    }
}
