// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>A vector of two <see cref="float"/> components, <c>x, y</c>.</summary>
public readonly struct float2 : IEquatable<float2>, IFormattable
{
    public readonly float x;
    public readonly float y;

    public float2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static float2 Zero => default;
    public static float2 One => new(1f, 1f);
    public static float2 NaN => new(float.NaN, float.NaN);

    public float SqrMagnitude => x * x + y * y;
    public float Magnitude => MathF.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public float2 Normalized
    {
        get
        {
            float length = Magnitude;
            return length > 0 && float.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => float.IsNaN(x) || float.IsNaN(y);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public float2 Mask(in bool2 mask, in float2 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y);

    /// <summary>True when every component lies between the matching components of <paramref name="min"/> and <paramref name="max"/>, ends included.</summary>
    public bool IsBetween(in float2 min, in float2 max) => x >= min.x && x <= max.x && y >= min.y && y <= max.y;

    // Component-wise; comparisons give one bool per component.
    public static float2 operator +(float2 a, float2 b) => new(a.x + b.x, a.y + b.y);
    public static float2 operator +(float2 a, float b) => new(a.x + b, a.y + b);
    public static float2 operator +(float a, float2 b) => new(a + b.x, a + b.y);
    public static float2 operator -(float2 a, float2 b) => new(a.x - b.x, a.y - b.y);
    public static float2 operator -(float2 a, float b) => new(a.x - b, a.y - b);
    public static float2 operator -(float a, float2 b) => new(a - b.x, a - b.y);
    public static float2 operator *(float2 a, float2 b) => new(a.x * b.x, a.y * b.y);
    public static float2 operator *(float2 a, float b) => new(a.x * b, a.y * b);
    public static float2 operator *(float a, float2 b) => new(a * b.x, a * b.y);
    public static float2 operator /(float2 a, float2 b) => new(a.x / b.x, a.y / b.y);
    public static float2 operator /(float2 a, float b) => new(a.x / b, a.y / b);
    public static float2 operator /(float a, float2 b) => new(a / b.x, a / b.y);
    public static float2 operator %(float2 a, float2 b) => new(a.x % b.x, a.y % b.y);
    public static float2 operator %(float2 a, float b) => new(a.x % b, a.y % b);
    public static float2 operator %(float a, float2 b) => new(a % b.x, a % b.y);
    public static float2 operator -(float2 v) => new(-v.x, -v.y);

    public static bool2 operator <(float2 a, float2 b) => new(a.x < b.x, a.y < b.y);
    public static bool2 operator <=(float2 a, float2 b) => new(a.x <= b.x, a.y <= b.y);
    public static bool2 operator >(float2 a, float2 b) => new(a.x > b.x, a.y > b.y);
    public static bool2 operator >=(float2 a, float2 b) => new(a.x >= b.x, a.y >= b.y);

    public static bool operator ==(float2 a, float2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(float2 a, float2 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static explicit operator float2(float3 v) => new(v.x, v.y);
    public static explicit operator float2(float4 v) => new(v.x, v.y);
    public static explicit operator float2(float value) => new(value, value);
    public static implicit operator float2(byte2 v) => new(v.x, v.y);
    public static implicit operator float2(sbyte2 v) => new(v.x, v.y);
    public static implicit operator float2(short2 v) => new(v.x, v.y);
    public static implicit operator float2(ushort2 v) => new(v.x, v.y);
    public static implicit operator float2(int2 v) => new(v.x, v.y);
    public static implicit operator float2(uint2 v) => new(v.x, v.y);
    public static implicit operator float2(long2 v) => new(v.x, v.y);
    public static implicit operator float2(ulong2 v) => new(v.x, v.y);
    public static explicit operator float2(double2 v) => new((float)v.x, (float)v.y);

    public bool Equals(float2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is float2 other && Equals(other);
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
    public static bool TryParse(string? s, out float2 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !float.TryParse(parts[0], style, provider, out float x)
            || !float.TryParse(parts[1], style, provider, out float y))
        {
            return false;
        }
        result = new float2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="float"/> components, <c>x, y, z</c>.</summary>
public readonly struct float3 : IEquatable<float3>, IFormattable
{
    public readonly float x;
    public readonly float y;
    public readonly float z;

    public float3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static float3 Zero => default;
    public static float3 One => new(1f, 1f, 1f);
    public static float3 NaN => new(float.NaN, float.NaN, float.NaN);
    public static float3 Up => new(0f, 1f, 0f);
    public static float3 Forward => new(0f, 0f, 1f);

    public float SqrMagnitude => x * x + y * y + z * z;
    public float Magnitude => MathF.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public float3 Normalized
    {
        get
        {
            float length = Magnitude;
            return length > 0 && float.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y) || float.IsInfinity(z);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public float3 Mask(in bool3 mask, in float3 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z);

    /// <summary>The component-wise mean of this vector and <paramref name="other"/>.</summary>
    public float3 Average(in float3 other) => (this + other) * 0.5f;

    /// <summary>Each component raised to <paramref name="power"/>.</summary>
    public float3 Pow(float power) => new(MathF.Pow(x, power), MathF.Pow(y, power), MathF.Pow(z, power));

    /// <summary>
    /// Each component wrapped into 0..<paramref name="length"/> with period <paramref name="length"/>,
    /// so 2.3 with length 1 gives 0.3 and -0.25 gives 0.75.
    /// </summary>
    public float3 Repeat(float length) => new(Wrap(x, length), Wrap(y, length), Wrap(z, length));

    private static float Wrap(float value, float length) => value - MathF.Floor(value / length) * length;

    /// <summary>
    /// Turns the direction of this vector towards the direction of <paramref name="to"/> along the
    /// great circle, by the fraction <paramref name="t"/> clamped to 0..1. The result has length 1;
    /// a zero input has no direction and gives the other direction unchanged.
    /// </summary>
    public float3 Slerp(in float3 to, float t) => SlerpDirection(Normalized, to.Normalized, Math.Clamp(t, 0f, 1f));

    /// <summary>
    /// Like <see cref="Slerp"/>, but the length is also blended linearly from this vector's length to
    /// the length of <paramref name="to"/>.
    /// </summary>
    public float3 SlerpWithMagnitude(in float3 to, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        float length = Magnitude + (to.Magnitude - Magnitude) * t;
        return SlerpDirection(Normalized, to.Normalized, t) * length;
    }

    private static float3 SlerpDirection(float3 from, float3 to, float t)
    {
        if (from == Zero)
        {
            return to;
        }
        if (to == Zero)
        {
            return from;
        }
        float cos = Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1f, 1f);
        // The part of "to" at right angles to "from"; for opposite directions any perpendicular
        // axis will do.
        float3 side = (to - from * cos).Normalized;
        if (side == Zero)
        {
            side = (MathF.Abs(from.x) < 0.9f ? new float3(1f, 0f, 0f) : new float3(0f, 1f, 0f));
            side = (side - from * (from.x * side.x + from.y * side.y + from.z * side.z)).Normalized;
        }
        float angle = MathF.Acos(cos) * t;
        return from * MathF.Cos(angle) + side * MathF.Sin(angle);
    }

    // Component-wise; comparisons give one bool per component.
    public static float3 operator +(float3 a, float3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static float3 operator +(float3 a, float b) => new(a.x + b, a.y + b, a.z + b);
    public static float3 operator +(float a, float3 b) => new(a + b.x, a + b.y, a + b.z);
    public static float3 operator -(float3 a, float3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static float3 operator -(float3 a, float b) => new(a.x - b, a.y - b, a.z - b);
    public static float3 operator -(float a, float3 b) => new(a - b.x, a - b.y, a - b.z);
    public static float3 operator *(float3 a, float3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static float3 operator *(float3 a, float b) => new(a.x * b, a.y * b, a.z * b);
    public static float3 operator *(float a, float3 b) => new(a * b.x, a * b.y, a * b.z);
    public static float3 operator /(float3 a, float3 b) => new(a.x / b.x, a.y / b.y, a.z / b.z);
    public static float3 operator /(float3 a, float b) => new(a.x / b, a.y / b, a.z / b);
    public static float3 operator /(float a, float3 b) => new(a / b.x, a / b.y, a / b.z);
    public static float3 operator %(float3 a, float3 b) => new(a.x % b.x, a.y % b.y, a.z % b.z);
    public static float3 operator %(float3 a, float b) => new(a.x % b, a.y % b, a.z % b);
    public static float3 operator %(float a, float3 b) => new(a % b.x, a % b.y, a % b.z);
    public static float3 operator -(float3 v) => new(-v.x, -v.y, -v.z);

    public static bool3 operator <(float3 a, float3 b) => new(a.x < b.x, a.y < b.y, a.z < b.z);
    public static bool3 operator <=(float3 a, float3 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z);
    public static bool3 operator >(float3 a, float3 b) => new(a.x > b.x, a.y > b.y, a.z > b.z);
    public static bool3 operator >=(float3 a, float3 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z);

    public static bool operator ==(float3 a, float3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(float3 a, float3 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator float3(float2 v) => new(v.x, v.y, 0f);
    public static explicit operator float3(float4 v) => new(v.x, v.y, v.z);
    public static explicit operator float3(float value) => new(value, value, value);
    public static implicit operator float3(byte3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(sbyte3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(short3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(ushort3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(int3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(uint3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(long3 v) => new(v.x, v.y, v.z);
    public static implicit operator float3(ulong3 v) => new(v.x, v.y, v.z);
    public static explicit operator float3(double3 v) => new((float)v.x, (float)v.y, (float)v.z);

    public bool Equals(float3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is float3 other && Equals(other);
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
    public static bool TryParse(string? s, out float3 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !float.TryParse(parts[0], style, provider, out float x)
            || !float.TryParse(parts[1], style, provider, out float y)
            || !float.TryParse(parts[2], style, provider, out float z))
        {
            return false;
        }
        result = new float3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="float"/> components, <c>x, y, z, w</c>.</summary>
public readonly struct float4 : IEquatable<float4>, IFormattable
{
    public readonly float x;
    public readonly float y;
    public readonly float z;
    public readonly float w;

    public float4(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static float4 Zero => default;
    public static float4 One => new(1f, 1f, 1f, 1f);
    public static float4 NaN => new(float.NaN, float.NaN, float.NaN, float.NaN);

    public float SqrMagnitude => x * x + y * y + z * z + w * w;
    public float Magnitude => MathF.Sqrt(SqrMagnitude);

    /// <summary>
    /// This vector scaled to length 1. A vector whose length is zero or not finite has no
    /// direction and gives the zero vector, so the result is never NaN.
    /// </summary>
    public float4 Normalized
    {
        get
        {
            float length = Magnitude;
            return length > 0 && float.IsFinite(length) ? this / length : Zero;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z) || float.IsNaN(w);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y) || float.IsInfinity(z) || float.IsInfinity(w);

    /// <summary>Takes each component from this vector where <paramref name="mask"/> is true, otherwise from <paramref name="onFalse"/>.</summary>
    public float4 Mask(in bool4 mask, in float4 onFalse) => new(mask.x ? x : onFalse.x, mask.y ? y : onFalse.y, mask.z ? z : onFalse.z, mask.w ? w : onFalse.w);

    public float Dot(in float4 other) => x * other.x + y * other.y + z * other.z + w * other.w;

    /// <summary>The angle between this vector and <paramref name="other"/>, in degrees (0..180); 0 when either is zero.</summary>
    public float Angle(in float4 other)
    {
        float lengths = MathF.Sqrt(SqrMagnitude * other.SqrMagnitude);
        if (lengths == 0f)
        {
            return 0f;
        }
        return MathF.Acos(Math.Clamp(Dot(other) / lengths, -1f, 1f)) * (180f / MathF.PI);
    }

    // Component-wise; comparisons give one bool per component.
    public static float4 operator +(float4 a, float4 b) => new(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
    public static float4 operator +(float4 a, float b) => new(a.x + b, a.y + b, a.z + b, a.w + b);
    public static float4 operator +(float a, float4 b) => new(a + b.x, a + b.y, a + b.z, a + b.w);
    public static float4 operator -(float4 a, float4 b) => new(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
    public static float4 operator -(float4 a, float b) => new(a.x - b, a.y - b, a.z - b, a.w - b);
    public static float4 operator -(float a, float4 b) => new(a - b.x, a - b.y, a - b.z, a - b.w);
    public static float4 operator *(float4 a, float4 b) => new(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
    public static float4 operator *(float4 a, float b) => new(a.x * b, a.y * b, a.z * b, a.w * b);
    public static float4 operator *(float a, float4 b) => new(a * b.x, a * b.y, a * b.z, a * b.w);
    public static float4 operator /(float4 a, float4 b) => new(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
    public static float4 operator /(float4 a, float b) => new(a.x / b, a.y / b, a.z / b, a.w / b);
    public static float4 operator /(float a, float4 b) => new(a / b.x, a / b.y, a / b.z, a / b.w);
    public static float4 operator %(float4 a, float4 b) => new(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
    public static float4 operator %(float4 a, float b) => new(a.x % b, a.y % b, a.z % b, a.w % b);
    public static float4 operator %(float a, float4 b) => new(a % b.x, a % b.y, a % b.z, a % b.w);
    public static float4 operator -(float4 v) => new(-v.x, -v.y, -v.z, -v.w);

    public static bool4 operator <(float4 a, float4 b) => new(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
    public static bool4 operator <=(float4 a, float4 b) => new(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
    public static bool4 operator >(float4 a, float4 b) => new(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
    public static bool4 operator >=(float4 a, float4 b) => new(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);

    public static bool operator ==(float4 a, float4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(float4 a, float4 b) => !(a == b);

    // More components widen implicitly (new ones 0), fewer narrow explicitly; a scalar fills every
    // component. Other element types convert implicitly where C# widens the element, otherwise
    // explicitly with C# cast rules.
    public static implicit operator float4(float2 v) => new(v.x, v.y, 0f, 0f);
    public static implicit operator float4(float3 v) => new(v.x, v.y, v.z, 0f);
    public static explicit operator float4(float value) => new(value, value, value, value);
    public static implicit operator float4(byte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(sbyte4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(short4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(ushort4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(int4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(uint4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(long4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(ulong4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator float4(double4 v) => new((float)v.x, (float)v.y, (float)v.z, (float)v.w);

    public bool Equals(float4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is float4 other && Equals(other);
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
    public static bool TryParse(string? s, out float4 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>
    /// Parses <c>[x; y; z; w]</c> (brackets optional), each component with <paramref name="style"/>
    /// and <paramref name="provider"/>. Returns false, with a zero result, on any other text.
    /// </summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !float.TryParse(parts[0], style, provider, out float x)
            || !float.TryParse(parts[1], style, provider, out float y)
            || !float.TryParse(parts[2], style, provider, out float z)
            || !float.TryParse(parts[3], style, provider, out float w))
        {
            return false;
        }
        result = new float4(x, y, z, w);
        return true;
    }
}
