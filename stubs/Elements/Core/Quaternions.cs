// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>
/// A rotation as a quaternion of <see cref="float"/>: <c>x, y, z</c> the vector part and <c>w</c> the
/// scalar part. Angles are in degrees, the axes are left-handed with +y up and +z forward, and
/// <c>a * b</c> rotates by <c>b</c> first.
/// </summary>
public readonly struct floatQ : IEquatable<floatQ>, IFormattable
{
    public readonly float x;
    public readonly float y;
    public readonly float z;
    public readonly float w;

    public floatQ(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static floatQ Identity => new(0, 0, 0, 1);

    /// <summary>The rotation that undoes this one. A zero quaternion stays zero.</summary>
    public floatQ Inverted
    {
        get
        {
            float lengthSquared = x * x + y * y + z * z + w * w;
            if (lengthSquared == 0)
            {
                return default;
            }
            float inv = 1 / lengthSquared;
            return new(-x * inv, -y * inv, -z * inv, w * inv);
        }
    }

    /// <summary>
    /// The angles in degrees, each in -180..180, that <see cref="Euler"/> turns back into this
    /// rotation: z is applied first, then x, then y. When x is ±90 the z angle is reported as 0.
    /// </summary>
    public float3 EulerAngles
    {
        get
        {
            float3x3 m = float3x3.Rotation(Normalized());
            float sinX = Math.Clamp(-m[1, 2], -1, 1);
            float angleX = MathF.Asin(sinX);
            float angleY, angleZ;
            if (MathF.Abs(sinX) < 0.999999f)
            {
                angleY = MathF.Atan2(m[0, 2], m[2, 2]);
                angleZ = MathF.Atan2(m[1, 0], m[1, 1]);
            }
            else
            {
                angleY = MathF.Atan2(-m[2, 0], m[0, 0]);
                angleZ = 0;
            }
            return new float3(angleX, angleY, angleZ) * RadToDeg;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z) || float.IsNaN(w);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y) || float.IsInfinity(z) || float.IsInfinity(w);

    /// <summary>
    /// The rotation by <paramref name="angle"/> degrees around <paramref name="axis"/>; the axis does
    /// not have to be of unit length. A zero axis gives the identity.
    /// </summary>
    public static floatQ AxisAngle(in float3 axis, float angle)
    {
        float3 unit = axis.Normalized;
        if (unit == float3.Zero)
        {
            return Identity;
        }
        float half = angle * DegToRad / 2;
        float sin = MathF.Sin(half);
        return new(unit.x * sin, unit.y * sin, unit.z * sin, MathF.Cos(half));
    }

    /// <summary>
    /// The rotation covered in <paramref name="deltaTime"/> seconds at
    /// <paramref name="angularVelocity"/>, given in radians per second around its own direction.
    /// </summary>
    public static floatQ DeltaRotation(in float3 angularVelocity, float deltaTime)
    {
        float radians = angularVelocity.Magnitude * deltaTime;
        return AxisAngle(angularVelocity, radians * RadToDeg);
    }

    /// <summary>
    /// The rotation from angles in degrees: first around z by <c>angles.z</c>, then around x by
    /// <c>angles.x</c>, then around y by <c>angles.y</c>.
    /// </summary>
    public static floatQ Euler(in float3 angles)
    {
        float3 half = angles * (DegToRad / 2);
        floatQ rx = new(MathF.Sin(half.x), 0, 0, MathF.Cos(half.x));
        floatQ ry = new(0, MathF.Sin(half.y), 0, MathF.Cos(half.y));
        floatQ rz = new(0, 0, MathF.Sin(half.z), MathF.Cos(half.z));
        return ry * rx * rz;
    }

    /// <summary>
    /// The shortest rotation that turns the direction of <paramref name="from"/> into the direction
    /// of <paramref name="to"/>. Opposite directions turn half way round an axis at right angles to
    /// them; a zero vector gives the identity.
    /// </summary>
    public static floatQ FromToRotation(in float3 from, in float3 to)
    {
        float3 a = from.Normalized;
        float3 b = to.Normalized;
        if (a == float3.Zero || b == float3.Zero)
        {
            return Identity;
        }
        float cos = Dot(a, b);
        if (cos <= -0.999999f)
        {
            return HalfTurn(Perpendicular(a));
        }
        float3 axis = Cross(a, b);
        return new floatQ(axis.x, axis.y, axis.z, 1 + cos).Normalized();
    }

    /// <summary>
    /// The rotation that turns +z to <paramref name="forward"/> and +y as close to
    /// <paramref name="up"/> as it can go while staying at right angles to forward. A zero forward
    /// gives the identity; an up parallel to forward is replaced by some perpendicular direction.
    /// </summary>
    public static floatQ LookRotation(in float3 forward, in float3 up)
    {
        float3 f = forward.Normalized;
        if (f == float3.Zero)
        {
            return Identity;
        }
        float3 right = Cross(up, f).Normalized;
        if (right == float3.Zero)
        {
            right = Cross(Perpendicular(f), f).Normalized;
        }
        float3 trueUp = Cross(f, right);
        return FromRotationMatrix(float3x3.FromColumns(right, trueUp, f));
    }

    /// <summary>
    /// The quaternion of a pure rotation matrix (orthonormal, determinant 1), always of unit length;
    /// a matrix that is no rotation at all gives the identity.
    /// </summary>
    internal static floatQ FromRotationMatrix(in float3x3 m)
    {
        float m00 = m[0, 0], m01 = m[0, 1], m02 = m[0, 2];
        float m10 = m[1, 0], m11 = m[1, 1], m12 = m[1, 2];
        float m20 = m[2, 0], m21 = m[2, 1], m22 = m[2, 2];
        float trace = m00 + m11 + m22;
        floatQ q;
        // Divide by the largest of the four candidates for numerical stability.
        if (trace > 0)
        {
            float s = MathF.Sqrt(trace + 1) * 2;
            q = new((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4);
        }
        else if (m00 > m11 && m00 > m22)
        {
            float s = MathF.Sqrt(1 + m00 - m11 - m22) * 2;
            q = new(s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
        }
        else if (m11 > m22)
        {
            float s = MathF.Sqrt(1 + m11 - m00 - m22) * 2;
            q = new((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s);
        }
        else
        {
            float s = MathF.Sqrt(1 + m22 - m00 - m11) * 2;
            q = new((m02 + m20) / s, (m12 + m21) / s, s / 4, (m10 - m01) / s);
        }
        q = q.Normalized();
        return q.IsNaN || q.IsInfinity ? Identity : q;
    }

    /// <summary>Combines two rotations: <paramref name="b"/> is applied first, then <paramref name="a"/>.</summary>
    public static floatQ operator *(floatQ a, floatQ b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    /// <summary>Rotates <paramref name="v"/> by the unit quaternion <paramref name="q"/>.</summary>
    public static float3 operator *(floatQ q, float3 v)
    {
        float3 u = new(q.x, q.y, q.z);
        float3 t = Cross(u, v) * 2;
        return v + t * q.w + Cross(u, t);
    }

    public static bool operator ==(floatQ a, floatQ b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(floatQ a, floatQ b) => !(a == b);

    public static explicit operator floatQ(float4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator float4(floatQ q) => new(q.x, q.y, q.z, q.w);
    public static explicit operator floatQ(doubleQ q) => new((float)q.x, (float)q.y, (float)q.z, (float)q.w);

    public bool Equals(floatQ other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is floatQ other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z, w);

    /// <summary>Formats as <c>[x; y; z; w]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) => ((float4)this).ToString(format, provider);

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out floatQ result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses <c>[x; y; z; w]</c> (brackets optional); false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out floatQ result)
    {
        bool parsed = float4.TryParse(s, style, provider, out float4 v);
        result = (floatQ)v;
        return parsed;
    }

    private const float DegToRad = MathF.PI / 180;
    private const float RadToDeg = 180 / MathF.PI;

    private floatQ Normalized()
    {
        float length = MathF.Sqrt(x * x + y * y + z * z + w * w);
        return length > 0 ? new(x / length, y / length, z / length, w / length) : Identity;
    }

    /// <summary>The half turn around <paramref name="axis"/>, which is of unit length.</summary>
    private static floatQ HalfTurn(in float3 axis) => new(axis.x, axis.y, axis.z, 0);

    private static float Dot(in float3 a, in float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    private static float3 Cross(in float3 a, in float3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    /// <summary>Some unit vector at right angles to the unit vector <paramref name="v"/>.</summary>
    private static float3 Perpendicular(in float3 v)
    {
        float3 other = MathF.Abs(v.x) < (float)0.9 ? new float3(1, 0, 0) : new float3(0, 1, 0);
        return Cross(v, other).Normalized;
    }
}

/// <summary>
/// A rotation as a quaternion of <see cref="double"/>: <c>x, y, z</c> the vector part and <c>w</c> the
/// scalar part. Angles are in degrees, the axes are left-handed with +y up and +z forward, and
/// <c>a * b</c> rotates by <c>b</c> first.
/// </summary>
public readonly struct doubleQ : IEquatable<doubleQ>, IFormattable
{
    public readonly double x;
    public readonly double y;
    public readonly double z;
    public readonly double w;

    public doubleQ(double x, double y, double z, double w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static doubleQ Identity => new(0, 0, 0, 1);

    /// <summary>The rotation that undoes this one. A zero quaternion stays zero.</summary>
    public doubleQ Inverted
    {
        get
        {
            double lengthSquared = x * x + y * y + z * z + w * w;
            if (lengthSquared == 0)
            {
                return default;
            }
            double inv = 1 / lengthSquared;
            return new(-x * inv, -y * inv, -z * inv, w * inv);
        }
    }

    /// <summary>
    /// The angles in degrees, each in -180..180, that <see cref="Euler"/> turns back into this
    /// rotation: z is applied first, then x, then y. When x is ±90 the z angle is reported as 0.
    /// </summary>
    public double3 EulerAngles
    {
        get
        {
            double3x3 m = double3x3.Rotation(Normalized());
            double sinX = Math.Clamp(-m[1, 2], -1, 1);
            double angleX = Math.Asin(sinX);
            double angleY, angleZ;
            if (Math.Abs(sinX) < 0.999999999999)
            {
                angleY = Math.Atan2(m[0, 2], m[2, 2]);
                angleZ = Math.Atan2(m[1, 0], m[1, 1]);
            }
            else
            {
                angleY = Math.Atan2(-m[2, 0], m[0, 0]);
                angleZ = 0;
            }
            return new double3(angleX, angleY, angleZ) * RadToDeg;
        }
    }

    /// <summary>True when any component is NaN.</summary>
    public bool IsNaN => double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z) || double.IsNaN(w);
    /// <summary>True when any component is positive or negative infinity.</summary>
    public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y) || double.IsInfinity(z) || double.IsInfinity(w);

    /// <summary>
    /// The rotation by <paramref name="angle"/> degrees around <paramref name="axis"/>; the axis does
    /// not have to be of unit length. A zero axis gives the identity.
    /// </summary>
    public static doubleQ AxisAngle(in double3 axis, double angle)
    {
        double3 unit = axis.Normalized;
        if (unit == double3.Zero)
        {
            return Identity;
        }
        double half = angle * DegToRad / 2;
        double sin = Math.Sin(half);
        return new(unit.x * sin, unit.y * sin, unit.z * sin, Math.Cos(half));
    }

    /// <summary>
    /// The rotation covered in <paramref name="deltaTime"/> seconds at
    /// <paramref name="angularVelocity"/>, given in radians per second around its own direction.
    /// </summary>
    public static doubleQ DeltaRotation(in double3 angularVelocity, double deltaTime)
    {
        double radians = angularVelocity.Magnitude * deltaTime;
        return AxisAngle(angularVelocity, radians * RadToDeg);
    }

    /// <summary>
    /// The rotation from angles in degrees: first around z by <c>angles.z</c>, then around x by
    /// <c>angles.x</c>, then around y by <c>angles.y</c>.
    /// </summary>
    public static doubleQ Euler(in double3 angles)
    {
        double3 half = angles * (DegToRad / 2);
        doubleQ rx = new(Math.Sin(half.x), 0, 0, Math.Cos(half.x));
        doubleQ ry = new(0, Math.Sin(half.y), 0, Math.Cos(half.y));
        doubleQ rz = new(0, 0, Math.Sin(half.z), Math.Cos(half.z));
        return ry * rx * rz;
    }

    /// <summary>
    /// The shortest rotation that turns the direction of <paramref name="from"/> into the direction
    /// of <paramref name="to"/>. Opposite directions turn half way round an axis at right angles to
    /// them; a zero vector gives the identity.
    /// </summary>
    public static doubleQ FromToRotation(in double3 from, in double3 to)
    {
        double3 a = from.Normalized;
        double3 b = to.Normalized;
        if (a == double3.Zero || b == double3.Zero)
        {
            return Identity;
        }
        double cos = Dot(a, b);
        if (cos <= -0.999999999999)
        {
            return HalfTurn(Perpendicular(a));
        }
        double3 axis = Cross(a, b);
        return new doubleQ(axis.x, axis.y, axis.z, 1 + cos).Normalized();
    }

    /// <summary>
    /// The rotation that turns +z to <paramref name="forward"/> and +y as close to
    /// <paramref name="up"/> as it can go while staying at right angles to forward. A zero forward
    /// gives the identity; an up parallel to forward is replaced by some perpendicular direction.
    /// </summary>
    public static doubleQ LookRotation(in double3 forward, in double3 up)
    {
        double3 f = forward.Normalized;
        if (f == double3.Zero)
        {
            return Identity;
        }
        double3 right = Cross(up, f).Normalized;
        if (right == double3.Zero)
        {
            right = Cross(Perpendicular(f), f).Normalized;
        }
        double3 trueUp = Cross(f, right);
        return FromRotationMatrix(double3x3.FromColumns(right, trueUp, f));
    }

    /// <summary>
    /// The quaternion of a pure rotation matrix (orthonormal, determinant 1), always of unit length;
    /// a matrix that is no rotation at all gives the identity.
    /// </summary>
    internal static doubleQ FromRotationMatrix(in double3x3 m)
    {
        double m00 = m[0, 0], m01 = m[0, 1], m02 = m[0, 2];
        double m10 = m[1, 0], m11 = m[1, 1], m12 = m[1, 2];
        double m20 = m[2, 0], m21 = m[2, 1], m22 = m[2, 2];
        double trace = m00 + m11 + m22;
        doubleQ q;
        // Divide by the largest of the four candidates for numerical stability.
        if (trace > 0)
        {
            double s = Math.Sqrt(trace + 1) * 2;
            q = new((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4);
        }
        else if (m00 > m11 && m00 > m22)
        {
            double s = Math.Sqrt(1 + m00 - m11 - m22) * 2;
            q = new(s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
        }
        else if (m11 > m22)
        {
            double s = Math.Sqrt(1 + m11 - m00 - m22) * 2;
            q = new((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s);
        }
        else
        {
            double s = Math.Sqrt(1 + m22 - m00 - m11) * 2;
            q = new((m02 + m20) / s, (m12 + m21) / s, s / 4, (m10 - m01) / s);
        }
        q = q.Normalized();
        return q.IsNaN || q.IsInfinity ? Identity : q;
    }

    /// <summary>Combines two rotations: <paramref name="b"/> is applied first, then <paramref name="a"/>.</summary>
    public static doubleQ operator *(doubleQ a, doubleQ b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    /// <summary>Rotates <paramref name="v"/> by the unit quaternion <paramref name="q"/>.</summary>
    public static double3 operator *(doubleQ q, double3 v)
    {
        double3 u = new(q.x, q.y, q.z);
        double3 t = Cross(u, v) * 2;
        return v + t * q.w + Cross(u, t);
    }

    public static bool operator ==(doubleQ a, doubleQ b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(doubleQ a, doubleQ b) => !(a == b);

    public static explicit operator doubleQ(double4 v) => new(v.x, v.y, v.z, v.w);
    public static explicit operator double4(doubleQ q) => new(q.x, q.y, q.z, q.w);
    public static implicit operator doubleQ(floatQ q) => new(q.x, q.y, q.z, q.w);

    public bool Equals(doubleQ other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is doubleQ other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z, w);

    /// <summary>Formats as <c>[x; y; z; w]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) => ((double4)this).ToString(format, provider);

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out doubleQ result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses <c>[x; y; z; w]</c> (brackets optional); false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out doubleQ result)
    {
        bool parsed = double4.TryParse(s, style, provider, out double4 v);
        result = (doubleQ)v;
        return parsed;
    }

    private const double DegToRad = Math.PI / 180;
    private const double RadToDeg = 180 / Math.PI;

    private doubleQ Normalized()
    {
        double length = Math.Sqrt(x * x + y * y + z * z + w * w);
        return length > 0 ? new(x / length, y / length, z / length, w / length) : Identity;
    }

    /// <summary>The half turn around <paramref name="axis"/>, which is of unit length.</summary>
    private static doubleQ HalfTurn(in double3 axis) => new(axis.x, axis.y, axis.z, 0);

    private static double Dot(in double3 a, in double3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    private static double3 Cross(in double3 a, in double3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    /// <summary>Some unit vector at right angles to the unit vector <paramref name="v"/>.</summary>
    private static double3 Perpendicular(in double3 v)
    {
        double3 other = Math.Abs(v.x) < (double)0.9 ? new double3(1, 0, 0) : new double3(0, 1, 0);
        return Cross(v, other).Normalized;
    }
}
