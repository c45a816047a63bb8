// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

namespace Elements.Core;

/// <summary>
/// A 2×2 matrix of <see cref="float"/>, kept as two rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct float2x2 : IEquatable<float2x2>, IFormattable
{
    private readonly float2 row0;
    private readonly float2 row1;

    /// <summary>Builds the matrix from its rows.</summary>
    public float2x2(in float2 row0, in float2 row1)
    {
        this.row0 = row0;
        this.row1 = row1;
    }

    public static float2x2 FromColumns(in float2 column0, in float2 column1) => new(
        new float2(column0.x, column1.x),
        new float2(column0.y, column1.y));

    public static float2x2 Identity => new(
        new float2(1, 0),
        new float2(0, 1));

    public float2 Row0 => row0;
    public float2 Row1 => row1;
    public float2 Column0 => new(row0.x, row1.x);
    public float2 Column1 => new(row0.y, row1.y);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public float this[int row, int column] => Element(Row(row), column);

    public float2x2 Transposed => FromColumns(row0, row1);

    public float Determinant => row0.x * row1.y - row0.y * row1.x;

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public float2x2 Inverse
    {
        get
        {
            float det = Determinant;
            if (det == 0)
            {
                return default;
            }
            float inv = 1 / det;
            return new(new float2(row1.y * inv, -row0.y * inv), new float2(-row1.x * inv, row0.x * inv));
        }
    }

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static float2x2 operator *(float2x2 a, float2x2 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1,
        a.row1.x * b.row0 + a.row1.y * b.row1);

    public static float2 operator *(float2x2 m, float2 v) => new(Dot(m.row0, v), Dot(m.row1, v));

    public static float2x2 operator +(float2x2 a, float2x2 b) => new(a.row0 + b.row0, a.row1 + b.row1);
    public static float2x2 operator -(float2x2 a, float2x2 b) => new(a.row0 - b.row0, a.row1 - b.row1);
    public static bool operator ==(float2x2 a, float2x2 b) => a.row0 == b.row0 && a.row1 == b.row1;
    public static bool operator !=(float2x2 a, float2x2 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator float2x2(float3x3 v) => new(
        new float2(v.Row0.x, v.Row0.y),
        new float2(v.Row1.x, v.Row1.y));
    public static explicit operator float2x2(float4x4 v) => new(
        new float2(v.Row0.x, v.Row0.y),
        new float2(v.Row1.x, v.Row1.y));
    public static explicit operator float2x2(double2x2 v) => new((float2)v.Row0, (float2)v.Row1);

    public bool Equals(float2x2 other) => row0.Equals(other.row0) && row1.Equals(other.row1);
    public override bool Equals(object? obj) => obj is float2x2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out float2x2 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float2x2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !float2.TryParse(parts[0], style, provider, out float2 row0)
            || !float2.TryParse(parts[1], style, provider, out float2 row1))
        {
            return false;
        }
        result = new float2x2(row0, row1);
        return true;
    }

    private static float Dot(in float2 a, in float2 b) => a.x * b.x + a.y * b.y;

    private float2 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static float Element(in float2 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}

/// <summary>
/// A 3×3 matrix of <see cref="float"/>, kept as three rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct float3x3 : IEquatable<float3x3>, IFormattable
{
    private readonly float3 row0;
    private readonly float3 row1;
    private readonly float3 row2;

    /// <summary>Builds the matrix from its rows.</summary>
    public float3x3(in float3 row0, in float3 row1, in float3 row2)
    {
        this.row0 = row0;
        this.row1 = row1;
        this.row2 = row2;
    }

    public static float3x3 FromColumns(in float3 column0, in float3 column1, in float3 column2) => new(
        new float3(column0.x, column1.x, column2.x),
        new float3(column0.y, column1.y, column2.y),
        new float3(column0.z, column1.z, column2.z));

    public static float3x3 Identity => new(
        new float3(1, 0, 0),
        new float3(0, 1, 0),
        new float3(0, 0, 1));

    public float3 Row0 => row0;
    public float3 Row1 => row1;
    public float3 Row2 => row2;
    public float3 Column0 => new(row0.x, row1.x, row2.x);
    public float3 Column1 => new(row0.y, row1.y, row2.y);
    public float3 Column2 => new(row0.z, row1.z, row2.z);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public float this[int row, int column] => Element(Row(row), column);

    public float3x3 Transposed => FromColumns(row0, row1, row2);

    public float Determinant => Dot(row0, Cross(row1, row2));

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public float3x3 Inverse
    {
        get
        {
            // The rows of the inverse are the cross products of pairs of columns over the determinant.
            float3 a = Column0, b = Column1, c = Column2;
            float3 bc = Cross(b, c);
            float det = Dot(a, bc);
            if (det == 0)
            {
                return default;
            }
            float inv = 1 / det;
            return new(bc * inv, Cross(c, a) * inv, Cross(a, b) * inv);
        }
    }

    /// <summary>The rotation matrix of <paramref name="rotation"/>, which should be of unit length.</summary>
    public static float3x3 Rotation(in floatQ rotation)
    {
        float x = rotation.x, y = rotation.y, z = rotation.z, w = rotation.w;
        return new(
            new float3(1 - 2 * (y * y + z * z), 2 * (x * y - w * z), 2 * (x * z + w * y)),
            new float3(2 * (x * y + w * z), 1 - 2 * (x * x + z * z), 2 * (y * z - w * x)),
            new float3(2 * (x * z - w * y), 2 * (y * z + w * x), 1 - 2 * (x * x + y * y)));
    }

    public static float3x3 Scale(in float3 scale) => new(
        new float3(scale.x, 0, 0),
        new float3(0, scale.y, 0),
        new float3(0, 0, scale.z));

    /// <summary>Scales first, then rotates.</summary>
    public static float3x3 ScaleRotation(in float3 scale, in floatQ rotation) => Rotation(rotation) * Scale(scale);

    /// <summary>
    /// The scale along each axis: the lengths of the columns. A mirroring matrix (negative
    /// determinant) reports its mirror as a negative x scale.
    /// </summary>
    public float3 DecomposedScale
    {
        get
        {
            float3 scale = new(Column0.Magnitude, Column1.Magnitude, Column2.Magnitude);
            return Determinant < 0 ? new float3(-scale.x, scale.y, scale.z) : scale;
        }
    }

    /// <summary>The rotation left after the scale is divided out; the identity when a scale is zero.</summary>
    public floatQ DecomposedRotation => floatQ.FromRotationMatrix(WithoutScale(Column0, Column1, Column2, DecomposedScale));

    /// <summary>The rotation matrix whose columns are the given columns divided by the scale.</summary>
    internal static float3x3 WithoutScale(in float3 column0, in float3 column1, in float3 column2, in float3 scale)
    {
        if (scale.x == 0 || scale.y == 0 || scale.z == 0)
        {
            return Identity;
        }
        return FromColumns(column0 / scale.x, column1 / scale.y, column2 / scale.z);
    }

    /// <summary>True when every element is within <paramref name="epsilon"/> of the matching element of <paramref name="other"/>.</summary>
    public bool Approximately(in float3x3 other, float epsilon) =>
        MathF.Abs(row0.x - other.row0.x) <= epsilon
        && MathF.Abs(row0.y - other.row0.y) <= epsilon
        && MathF.Abs(row0.z - other.row0.z) <= epsilon
        && MathF.Abs(row1.x - other.row1.x) <= epsilon
        && MathF.Abs(row1.y - other.row1.y) <= epsilon
        && MathF.Abs(row1.z - other.row1.z) <= epsilon
        && MathF.Abs(row2.x - other.row2.x) <= epsilon
        && MathF.Abs(row2.y - other.row2.y) <= epsilon
        && MathF.Abs(row2.z - other.row2.z) <= epsilon;

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static float3x3 operator *(float3x3 a, float3x3 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1 + a.row0.z * b.row2,
        a.row1.x * b.row0 + a.row1.y * b.row1 + a.row1.z * b.row2,
        a.row2.x * b.row0 + a.row2.y * b.row1 + a.row2.z * b.row2);

    public static float3 operator *(float3x3 m, float3 v) => new(Dot(m.row0, v), Dot(m.row1, v), Dot(m.row2, v));

    public static float3x3 operator +(float3x3 a, float3x3 b) => new(a.row0 + b.row0, a.row1 + b.row1, a.row2 + b.row2);
    public static float3x3 operator -(float3x3 a, float3x3 b) => new(a.row0 - b.row0, a.row1 - b.row1, a.row2 - b.row2);
    public static bool operator ==(float3x3 a, float3x3 b) => a.row0 == b.row0 && a.row1 == b.row1 && a.row2 == b.row2;
    public static bool operator !=(float3x3 a, float3x3 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator float3x3(float2x2 v) => new(
        new float3(v.Row0.x, v.Row0.y, 0),
        new float3(v.Row1.x, v.Row1.y, 0),
        new float3(0, 0, 1));
    public static explicit operator float3x3(float4x4 v) => new(
        new float3(v.Row0.x, v.Row0.y, v.Row0.z),
        new float3(v.Row1.x, v.Row1.y, v.Row1.z),
        new float3(v.Row2.x, v.Row2.y, v.Row2.z));
    public static explicit operator float3x3(double3x3 v) => new((float3)v.Row0, (float3)v.Row1, (float3)v.Row2);

    public bool Equals(float3x3 other) => row0.Equals(other.row0) && row1.Equals(other.row1) && row2.Equals(other.row2);
    public override bool Equals(object? obj) => obj is float3x3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1, row2);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider), row2.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out float3x3 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float3x3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !float3.TryParse(parts[0], style, provider, out float3 row0)
            || !float3.TryParse(parts[1], style, provider, out float3 row1)
            || !float3.TryParse(parts[2], style, provider, out float3 row2))
        {
            return false;
        }
        result = new float3x3(row0, row1, row2);
        return true;
    }

    private static float Dot(in float3 a, in float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    private static float3 Cross(in float3 a, in float3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    private float3 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        2 => row2,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static float Element(in float3 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        2 => row.z,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}

/// <summary>
/// A 4×4 matrix of <see cref="float"/>, kept as four rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct float4x4 : IEquatable<float4x4>, IFormattable
{
    private readonly float4 row0;
    private readonly float4 row1;
    private readonly float4 row2;
    private readonly float4 row3;

    /// <summary>Builds the matrix from its rows.</summary>
    public float4x4(in float4 row0, in float4 row1, in float4 row2, in float4 row3)
    {
        this.row0 = row0;
        this.row1 = row1;
        this.row2 = row2;
        this.row3 = row3;
    }

    public static float4x4 FromColumns(in float4 column0, in float4 column1, in float4 column2, in float4 column3) => new(
        new float4(column0.x, column1.x, column2.x, column3.x),
        new float4(column0.y, column1.y, column2.y, column3.y),
        new float4(column0.z, column1.z, column2.z, column3.z),
        new float4(column0.w, column1.w, column2.w, column3.w));

    public static float4x4 Identity => new(
        new float4(1, 0, 0, 0),
        new float4(0, 1, 0, 0),
        new float4(0, 0, 1, 0),
        new float4(0, 0, 0, 1));

    public float4 Row0 => row0;
    public float4 Row1 => row1;
    public float4 Row2 => row2;
    public float4 Row3 => row3;
    public float4 Column0 => new(row0.x, row1.x, row2.x, row3.x);
    public float4 Column1 => new(row0.y, row1.y, row2.y, row3.y);
    public float4 Column2 => new(row0.z, row1.z, row2.z, row3.z);
    public float4 Column3 => new(row0.w, row1.w, row2.w, row3.w);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public float this[int row, int column] => Element(Row(row), column);

    public float4x4 Transposed => FromColumns(row0, row1, row2, row3);

    public float Determinant
    {
        get
        {
            Minors(out float s0, out float s1, out float s2, out float s3, out float s4, out float s5,
                out float c0, out float c1, out float c2, out float c3, out float c4, out float c5);
            return s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0;
        }
    }

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public float4x4 Inverse
    {
        get
        {
            // Laplace expansion by 2×2 minors of the upper and lower row pairs.
            Minors(out float s0, out float s1, out float s2, out float s3, out float s4, out float s5,
                out float c0, out float c1, out float c2, out float c3, out float c4, out float c5);
            float det = s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0;
            if (det == 0)
            {
                return default;
            }
            float inv = 1 / det;
            float4 a = row0, b = row1, c = row2, d = row3;
            return new(
                new float4(
                    (b.y * c5 - b.z * c4 + b.w * c3) * inv,
                    (-a.y * c5 + a.z * c4 - a.w * c3) * inv,
                    (d.y * s5 - d.z * s4 + d.w * s3) * inv,
                    (-c.y * s5 + c.z * s4 - c.w * s3) * inv),
                new float4(
                    (-b.x * c5 + b.z * c2 - b.w * c1) * inv,
                    (a.x * c5 - a.z * c2 + a.w * c1) * inv,
                    (-d.x * s5 + d.z * s2 - d.w * s1) * inv,
                    (c.x * s5 - c.z * s2 + c.w * s1) * inv),
                new float4(
                    (b.x * c4 - b.y * c2 + b.w * c0) * inv,
                    (-a.x * c4 + a.y * c2 - a.w * c0) * inv,
                    (d.x * s4 - d.y * s2 + d.w * s0) * inv,
                    (-c.x * s4 + c.y * s2 - c.w * s0) * inv),
                new float4(
                    (-b.x * c3 + b.y * c1 - b.z * c0) * inv,
                    (a.x * c3 - a.y * c1 + a.z * c0) * inv,
                    (-d.x * s3 + d.y * s1 - d.z * s0) * inv,
                    (c.x * s3 - c.y * s1 + c.z * s0) * inv));
        }
    }

    /// <summary>The 2×2 minors of rows 0-1 (s) and rows 2-3 (c), by column pairs 01 02 03 12 13 23.</summary>
    private void Minors(out float s0, out float s1, out float s2, out float s3, out float s4, out float s5,
        out float c0, out float c1, out float c2, out float c3, out float c4, out float c5)
    {
        float4 a = row0, b = row1, c = row2, d = row3;
        s0 = a.x * b.y - b.x * a.y;
        s1 = a.x * b.z - b.x * a.z;
        s2 = a.x * b.w - b.x * a.w;
        s3 = a.y * b.z - b.y * a.z;
        s4 = a.y * b.w - b.y * a.w;
        s5 = a.z * b.w - b.z * a.w;
        c5 = c.z * d.w - d.z * c.w;
        c4 = c.y * d.w - d.y * c.w;
        c3 = c.y * d.z - d.y * c.z;
        c2 = c.x * d.w - d.x * c.w;
        c1 = c.x * d.z - d.x * c.z;
        c0 = c.x * d.y - d.x * c.y;
    }

    /// <summary>The rotation matrix of <paramref name="rotation"/>, which should be of unit length.</summary>
    public static float4x4 Rotation(in floatQ rotation) => (float4x4)float3x3.Rotation(rotation);

    public static float4x4 Scale(in float3 scale) => (float4x4)float3x3.Scale(scale);

    /// <summary>Scales first, then rotates.</summary>
    public static float4x4 ScaleRotation(in float3 scale, in floatQ rotation) => (float4x4)float3x3.ScaleRotation(scale, rotation);

    /// <summary>Scales, then rotates, then moves by <paramref name="position"/>.</summary>
    public static float4x4 Transform(in float3 position, in floatQ rotation, in float3 scale)
    {
        float4x4 m = ScaleRotation(scale, rotation);
        return new(
            new float4(m.row0.x, m.row0.y, m.row0.z, position.x),
            new float4(m.row1.x, m.row1.y, m.row1.z, position.y),
            new float4(m.row2.x, m.row2.y, m.row2.z, position.z),
            new float4(0, 0, 0, 1));
    }

    /// <summary>The translation: the first three elements of the last column.</summary>
    public float3 DecomposedPosition => new(row0.w, row1.w, row2.w);

    /// <summary>The scale of the upper-left 3×3 part; see the 3×3 matrix for the sign rule.</summary>
    public float3 DecomposedScale => ((float3x3)this).DecomposedScale;

    /// <summary>The rotation of the upper-left 3×3 part, with the scale divided out.</summary>
    public floatQ DecomposedRotation => ((float3x3)this).DecomposedRotation;

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static float4x4 operator *(float4x4 a, float4x4 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1 + a.row0.z * b.row2 + a.row0.w * b.row3,
        a.row1.x * b.row0 + a.row1.y * b.row1 + a.row1.z * b.row2 + a.row1.w * b.row3,
        a.row2.x * b.row0 + a.row2.y * b.row1 + a.row2.z * b.row2 + a.row2.w * b.row3,
        a.row3.x * b.row0 + a.row3.y * b.row1 + a.row3.z * b.row2 + a.row3.w * b.row3);

    public static float4 operator *(float4x4 m, float4 v) => new(Dot(m.row0, v), Dot(m.row1, v), Dot(m.row2, v), Dot(m.row3, v));

    /// <summary>Transforms <paramref name="point"/> as a position (w = 1), so the translation applies.</summary>
    public static float3 operator *(float4x4 m, float3 point)
    {
        float4 p = new(point.x, point.y, point.z, 1);
        return new(Dot(m.row0, p), Dot(m.row1, p), Dot(m.row2, p));
    }


    public static float4x4 operator +(float4x4 a, float4x4 b) => new(a.row0 + b.row0, a.row1 + b.row1, a.row2 + b.row2, a.row3 + b.row3);
    public static float4x4 operator -(float4x4 a, float4x4 b) => new(a.row0 - b.row0, a.row1 - b.row1, a.row2 - b.row2, a.row3 - b.row3);
    public static bool operator ==(float4x4 a, float4x4 b) => a.row0 == b.row0 && a.row1 == b.row1 && a.row2 == b.row2 && a.row3 == b.row3;
    public static bool operator !=(float4x4 a, float4x4 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator float4x4(float2x2 v) => new(
        new float4(v.Row0.x, v.Row0.y, 0, 0),
        new float4(v.Row1.x, v.Row1.y, 0, 0),
        new float4(0, 0, 1, 0),
        new float4(0, 0, 0, 1));
    public static explicit operator float4x4(float3x3 v) => new(
        new float4(v.Row0.x, v.Row0.y, v.Row0.z, 0),
        new float4(v.Row1.x, v.Row1.y, v.Row1.z, 0),
        new float4(v.Row2.x, v.Row2.y, v.Row2.z, 0),
        new float4(0, 0, 0, 1));
    public static explicit operator float4x4(double4x4 v) => new((float4)v.Row0, (float4)v.Row1, (float4)v.Row2, (float4)v.Row3);

    public bool Equals(float4x4 other) => row0.Equals(other.row0) && row1.Equals(other.row1) && row2.Equals(other.row2) && row3.Equals(other.row3);
    public override bool Equals(object? obj) => obj is float4x4 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1, row2, row3);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider), row2.ToString(format, provider), row3.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out float4x4 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out float4x4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !float4.TryParse(parts[0], style, provider, out float4 row0)
            || !float4.TryParse(parts[1], style, provider, out float4 row1)
            || !float4.TryParse(parts[2], style, provider, out float4 row2)
            || !float4.TryParse(parts[3], style, provider, out float4 row3))
        {
            return false;
        }
        result = new float4x4(row0, row1, row2, row3);
        return true;
    }

    private static float Dot(in float4 a, in float4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

    private float4 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        2 => row2,
        3 => row3,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static float Element(in float4 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        2 => row.z,
        3 => row.w,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}

/// <summary>
/// A 2×2 matrix of <see cref="double"/>, kept as two rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct double2x2 : IEquatable<double2x2>, IFormattable
{
    private readonly double2 row0;
    private readonly double2 row1;

    /// <summary>Builds the matrix from its rows.</summary>
    public double2x2(in double2 row0, in double2 row1)
    {
        this.row0 = row0;
        this.row1 = row1;
    }

    public static double2x2 FromColumns(in double2 column0, in double2 column1) => new(
        new double2(column0.x, column1.x),
        new double2(column0.y, column1.y));

    public static double2x2 Identity => new(
        new double2(1, 0),
        new double2(0, 1));

    public double2 Row0 => row0;
    public double2 Row1 => row1;
    public double2 Column0 => new(row0.x, row1.x);
    public double2 Column1 => new(row0.y, row1.y);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public double this[int row, int column] => Element(Row(row), column);

    public double2x2 Transposed => FromColumns(row0, row1);

    public double Determinant => row0.x * row1.y - row0.y * row1.x;

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public double2x2 Inverse
    {
        get
        {
            double det = Determinant;
            if (det == 0)
            {
                return default;
            }
            double inv = 1 / det;
            return new(new double2(row1.y * inv, -row0.y * inv), new double2(-row1.x * inv, row0.x * inv));
        }
    }

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static double2x2 operator *(double2x2 a, double2x2 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1,
        a.row1.x * b.row0 + a.row1.y * b.row1);

    public static double2 operator *(double2x2 m, double2 v) => new(Dot(m.row0, v), Dot(m.row1, v));

    public static double2x2 operator +(double2x2 a, double2x2 b) => new(a.row0 + b.row0, a.row1 + b.row1);
    public static double2x2 operator -(double2x2 a, double2x2 b) => new(a.row0 - b.row0, a.row1 - b.row1);
    public static bool operator ==(double2x2 a, double2x2 b) => a.row0 == b.row0 && a.row1 == b.row1;
    public static bool operator !=(double2x2 a, double2x2 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator double2x2(double3x3 v) => new(
        new double2(v.Row0.x, v.Row0.y),
        new double2(v.Row1.x, v.Row1.y));
    public static explicit operator double2x2(double4x4 v) => new(
        new double2(v.Row0.x, v.Row0.y),
        new double2(v.Row1.x, v.Row1.y));
    public static implicit operator double2x2(float2x2 v) => new((double2)v.Row0, (double2)v.Row1);

    public bool Equals(double2x2 other) => row0.Equals(other.row0) && row1.Equals(other.row1);
    public override bool Equals(object? obj) => obj is double2x2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double2x2 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double2x2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !double2.TryParse(parts[0], style, provider, out double2 row0)
            || !double2.TryParse(parts[1], style, provider, out double2 row1))
        {
            return false;
        }
        result = new double2x2(row0, row1);
        return true;
    }

    private static double Dot(in double2 a, in double2 b) => a.x * b.x + a.y * b.y;

    private double2 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static double Element(in double2 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}

/// <summary>
/// A 3×3 matrix of <see cref="double"/>, kept as three rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct double3x3 : IEquatable<double3x3>, IFormattable
{
    private readonly double3 row0;
    private readonly double3 row1;
    private readonly double3 row2;

    /// <summary>Builds the matrix from its rows.</summary>
    public double3x3(in double3 row0, in double3 row1, in double3 row2)
    {
        this.row0 = row0;
        this.row1 = row1;
        this.row2 = row2;
    }

    public static double3x3 FromColumns(in double3 column0, in double3 column1, in double3 column2) => new(
        new double3(column0.x, column1.x, column2.x),
        new double3(column0.y, column1.y, column2.y),
        new double3(column0.z, column1.z, column2.z));

    public static double3x3 Identity => new(
        new double3(1, 0, 0),
        new double3(0, 1, 0),
        new double3(0, 0, 1));

    public double3 Row0 => row0;
    public double3 Row1 => row1;
    public double3 Row2 => row2;
    public double3 Column0 => new(row0.x, row1.x, row2.x);
    public double3 Column1 => new(row0.y, row1.y, row2.y);
    public double3 Column2 => new(row0.z, row1.z, row2.z);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public double this[int row, int column] => Element(Row(row), column);

    public double3x3 Transposed => FromColumns(row0, row1, row2);

    public double Determinant => Dot(row0, Cross(row1, row2));

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public double3x3 Inverse
    {
        get
        {
            // The rows of the inverse are the cross products of pairs of columns over the determinant.
            double3 a = Column0, b = Column1, c = Column2;
            double3 bc = Cross(b, c);
            double det = Dot(a, bc);
            if (det == 0)
            {
                return default;
            }
            double inv = 1 / det;
            return new(bc * inv, Cross(c, a) * inv, Cross(a, b) * inv);
        }
    }

    /// <summary>The rotation matrix of <paramref name="rotation"/>, which should be of unit length.</summary>
    public static double3x3 Rotation(in doubleQ rotation)
    {
        double x = rotation.x, y = rotation.y, z = rotation.z, w = rotation.w;
        return new(
            new double3(1 - 2 * (y * y + z * z), 2 * (x * y - w * z), 2 * (x * z + w * y)),
            new double3(2 * (x * y + w * z), 1 - 2 * (x * x + z * z), 2 * (y * z - w * x)),
            new double3(2 * (x * z - w * y), 2 * (y * z + w * x), 1 - 2 * (x * x + y * y)));
    }

    public static double3x3 Scale(in double3 scale) => new(
        new double3(scale.x, 0, 0),
        new double3(0, scale.y, 0),
        new double3(0, 0, scale.z));

    /// <summary>Scales first, then rotates.</summary>
    public static double3x3 ScaleRotation(in double3 scale, in doubleQ rotation) => Rotation(rotation) * Scale(scale);

    /// <summary>
    /// The scale along each axis: the lengths of the columns. A mirroring matrix (negative
    /// determinant) reports its mirror as a negative x scale.
    /// </summary>
    public double3 DecomposedScale
    {
        get
        {
            double3 scale = new(Column0.Magnitude, Column1.Magnitude, Column2.Magnitude);
            return Determinant < 0 ? new double3(-scale.x, scale.y, scale.z) : scale;
        }
    }

    /// <summary>The rotation left after the scale is divided out; the identity when a scale is zero.</summary>
    public doubleQ DecomposedRotation => doubleQ.FromRotationMatrix(WithoutScale(Column0, Column1, Column2, DecomposedScale));

    /// <summary>The rotation matrix whose columns are the given columns divided by the scale.</summary>
    internal static double3x3 WithoutScale(in double3 column0, in double3 column1, in double3 column2, in double3 scale)
    {
        if (scale.x == 0 || scale.y == 0 || scale.z == 0)
        {
            return Identity;
        }
        return FromColumns(column0 / scale.x, column1 / scale.y, column2 / scale.z);
    }

    /// <summary>True when every element is within <paramref name="epsilon"/> of the matching element of <paramref name="other"/>.</summary>
    public bool Approximately(in double3x3 other, double epsilon) =>
        Math.Abs(row0.x - other.row0.x) <= epsilon
        && Math.Abs(row0.y - other.row0.y) <= epsilon
        && Math.Abs(row0.z - other.row0.z) <= epsilon
        && Math.Abs(row1.x - other.row1.x) <= epsilon
        && Math.Abs(row1.y - other.row1.y) <= epsilon
        && Math.Abs(row1.z - other.row1.z) <= epsilon
        && Math.Abs(row2.x - other.row2.x) <= epsilon
        && Math.Abs(row2.y - other.row2.y) <= epsilon
        && Math.Abs(row2.z - other.row2.z) <= epsilon;

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static double3x3 operator *(double3x3 a, double3x3 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1 + a.row0.z * b.row2,
        a.row1.x * b.row0 + a.row1.y * b.row1 + a.row1.z * b.row2,
        a.row2.x * b.row0 + a.row2.y * b.row1 + a.row2.z * b.row2);

    public static double3 operator *(double3x3 m, double3 v) => new(Dot(m.row0, v), Dot(m.row1, v), Dot(m.row2, v));

    public static double3x3 operator +(double3x3 a, double3x3 b) => new(a.row0 + b.row0, a.row1 + b.row1, a.row2 + b.row2);
    public static double3x3 operator -(double3x3 a, double3x3 b) => new(a.row0 - b.row0, a.row1 - b.row1, a.row2 - b.row2);
    public static bool operator ==(double3x3 a, double3x3 b) => a.row0 == b.row0 && a.row1 == b.row1 && a.row2 == b.row2;
    public static bool operator !=(double3x3 a, double3x3 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator double3x3(double2x2 v) => new(
        new double3(v.Row0.x, v.Row0.y, 0),
        new double3(v.Row1.x, v.Row1.y, 0),
        new double3(0, 0, 1));
    public static explicit operator double3x3(double4x4 v) => new(
        new double3(v.Row0.x, v.Row0.y, v.Row0.z),
        new double3(v.Row1.x, v.Row1.y, v.Row1.z),
        new double3(v.Row2.x, v.Row2.y, v.Row2.z));
    public static implicit operator double3x3(float3x3 v) => new((double3)v.Row0, (double3)v.Row1, (double3)v.Row2);

    public bool Equals(double3x3 other) => row0.Equals(other.row0) && row1.Equals(other.row1) && row2.Equals(other.row2);
    public override bool Equals(object? obj) => obj is double3x3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1, row2);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider), row2.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double3x3 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double3x3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !double3.TryParse(parts[0], style, provider, out double3 row0)
            || !double3.TryParse(parts[1], style, provider, out double3 row1)
            || !double3.TryParse(parts[2], style, provider, out double3 row2))
        {
            return false;
        }
        result = new double3x3(row0, row1, row2);
        return true;
    }

    private static double Dot(in double3 a, in double3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    private static double3 Cross(in double3 a, in double3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    private double3 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        2 => row2,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static double Element(in double3 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        2 => row.z,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}

/// <summary>
/// A 4×4 matrix of <see cref="double"/>, kept as four rows. Vectors are columns, so
/// <c>m * v</c> transforms <c>v</c> and <c>a * b</c> applies <c>b</c> first.
/// </summary>
public readonly struct double4x4 : IEquatable<double4x4>, IFormattable
{
    private readonly double4 row0;
    private readonly double4 row1;
    private readonly double4 row2;
    private readonly double4 row3;

    /// <summary>Builds the matrix from its rows.</summary>
    public double4x4(in double4 row0, in double4 row1, in double4 row2, in double4 row3)
    {
        this.row0 = row0;
        this.row1 = row1;
        this.row2 = row2;
        this.row3 = row3;
    }

    public static double4x4 FromColumns(in double4 column0, in double4 column1, in double4 column2, in double4 column3) => new(
        new double4(column0.x, column1.x, column2.x, column3.x),
        new double4(column0.y, column1.y, column2.y, column3.y),
        new double4(column0.z, column1.z, column2.z, column3.z),
        new double4(column0.w, column1.w, column2.w, column3.w));

    public static double4x4 Identity => new(
        new double4(1, 0, 0, 0),
        new double4(0, 1, 0, 0),
        new double4(0, 0, 1, 0),
        new double4(0, 0, 0, 1));

    public double4 Row0 => row0;
    public double4 Row1 => row1;
    public double4 Row2 => row2;
    public double4 Row3 => row3;
    public double4 Column0 => new(row0.x, row1.x, row2.x, row3.x);
    public double4 Column1 => new(row0.y, row1.y, row2.y, row3.y);
    public double4 Column2 => new(row0.z, row1.z, row2.z, row3.z);
    public double4 Column3 => new(row0.w, row1.w, row2.w, row3.w);

    /// <summary>The element at <paramref name="row"/> and <paramref name="column"/>, both counted from 0.</summary>
    public double this[int row, int column] => Element(Row(row), column);

    public double4x4 Transposed => FromColumns(row0, row1, row2, row3);

    public double Determinant
    {
        get
        {
            Minors(out double s0, out double s1, out double s2, out double s3, out double s4, out double s5,
                out double c0, out double c1, out double c2, out double c3, out double c4, out double c5);
            return s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0;
        }
    }

    /// <summary>
    /// The matrix that undoes this one. A singular matrix (determinant exactly 0) has no inverse
    /// and gives the zero matrix, so the result stays finite.
    /// </summary>
    public double4x4 Inverse
    {
        get
        {
            // Laplace expansion by 2×2 minors of the upper and lower row pairs.
            Minors(out double s0, out double s1, out double s2, out double s3, out double s4, out double s5,
                out double c0, out double c1, out double c2, out double c3, out double c4, out double c5);
            double det = s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0;
            if (det == 0)
            {
                return default;
            }
            double inv = 1 / det;
            double4 a = row0, b = row1, c = row2, d = row3;
            return new(
                new double4(
                    (b.y * c5 - b.z * c4 + b.w * c3) * inv,
                    (-a.y * c5 + a.z * c4 - a.w * c3) * inv,
                    (d.y * s5 - d.z * s4 + d.w * s3) * inv,
                    (-c.y * s5 + c.z * s4 - c.w * s3) * inv),
                new double4(
                    (-b.x * c5 + b.z * c2 - b.w * c1) * inv,
                    (a.x * c5 - a.z * c2 + a.w * c1) * inv,
                    (-d.x * s5 + d.z * s2 - d.w * s1) * inv,
                    (c.x * s5 - c.z * s2 + c.w * s1) * inv),
                new double4(
                    (b.x * c4 - b.y * c2 + b.w * c0) * inv,
                    (-a.x * c4 + a.y * c2 - a.w * c0) * inv,
                    (d.x * s4 - d.y * s2 + d.w * s0) * inv,
                    (-c.x * s4 + c.y * s2 - c.w * s0) * inv),
                new double4(
                    (-b.x * c3 + b.y * c1 - b.z * c0) * inv,
                    (a.x * c3 - a.y * c1 + a.z * c0) * inv,
                    (-d.x * s3 + d.y * s1 - d.z * s0) * inv,
                    (c.x * s3 - c.y * s1 + c.z * s0) * inv));
        }
    }

    /// <summary>The 2×2 minors of rows 0-1 (s) and rows 2-3 (c), by column pairs 01 02 03 12 13 23.</summary>
    private void Minors(out double s0, out double s1, out double s2, out double s3, out double s4, out double s5,
        out double c0, out double c1, out double c2, out double c3, out double c4, out double c5)
    {
        double4 a = row0, b = row1, c = row2, d = row3;
        s0 = a.x * b.y - b.x * a.y;
        s1 = a.x * b.z - b.x * a.z;
        s2 = a.x * b.w - b.x * a.w;
        s3 = a.y * b.z - b.y * a.z;
        s4 = a.y * b.w - b.y * a.w;
        s5 = a.z * b.w - b.z * a.w;
        c5 = c.z * d.w - d.z * c.w;
        c4 = c.y * d.w - d.y * c.w;
        c3 = c.y * d.z - d.y * c.z;
        c2 = c.x * d.w - d.x * c.w;
        c1 = c.x * d.z - d.x * c.z;
        c0 = c.x * d.y - d.x * c.y;
    }

    /// <summary>The rotation matrix of <paramref name="rotation"/>, which should be of unit length.</summary>
    public static double4x4 Rotation(in doubleQ rotation) => (double4x4)double3x3.Rotation(rotation);

    public static double4x4 Scale(in double3 scale) => (double4x4)double3x3.Scale(scale);

    /// <summary>Scales first, then rotates.</summary>
    public static double4x4 ScaleRotation(in double3 scale, in doubleQ rotation) => (double4x4)double3x3.ScaleRotation(scale, rotation);

    /// <summary>Scales, then rotates, then moves by <paramref name="position"/>.</summary>
    public static double4x4 Transform(in double3 position, in doubleQ rotation, in double3 scale)
    {
        double4x4 m = ScaleRotation(scale, rotation);
        return new(
            new double4(m.row0.x, m.row0.y, m.row0.z, position.x),
            new double4(m.row1.x, m.row1.y, m.row1.z, position.y),
            new double4(m.row2.x, m.row2.y, m.row2.z, position.z),
            new double4(0, 0, 0, 1));
    }

    /// <summary>The translation: the first three elements of the last column.</summary>
    public double3 DecomposedPosition => new(row0.w, row1.w, row2.w);

    /// <summary>The scale of the upper-left 3×3 part; see the 3×3 matrix for the sign rule.</summary>
    public double3 DecomposedScale => ((double3x3)this).DecomposedScale;

    /// <summary>The rotation of the upper-left 3×3 part, with the scale divided out.</summary>
    public doubleQ DecomposedRotation => ((double3x3)this).DecomposedRotation;

    // Row i of a product is the rows of b weighted by the elements of row i of a.
    public static double4x4 operator *(double4x4 a, double4x4 b) => new(
        a.row0.x * b.row0 + a.row0.y * b.row1 + a.row0.z * b.row2 + a.row0.w * b.row3,
        a.row1.x * b.row0 + a.row1.y * b.row1 + a.row1.z * b.row2 + a.row1.w * b.row3,
        a.row2.x * b.row0 + a.row2.y * b.row1 + a.row2.z * b.row2 + a.row2.w * b.row3,
        a.row3.x * b.row0 + a.row3.y * b.row1 + a.row3.z * b.row2 + a.row3.w * b.row3);

    public static double4 operator *(double4x4 m, double4 v) => new(Dot(m.row0, v), Dot(m.row1, v), Dot(m.row2, v), Dot(m.row3, v));

    /// <summary>Transforms <paramref name="point"/> as a position (w = 1), so the translation applies.</summary>
    public static double3 operator *(double4x4 m, double3 point)
    {
        double4 p = new(point.x, point.y, point.z, 1);
        return new(Dot(m.row0, p), Dot(m.row1, p), Dot(m.row2, p));
    }


    public static double4x4 operator +(double4x4 a, double4x4 b) => new(a.row0 + b.row0, a.row1 + b.row1, a.row2 + b.row2, a.row3 + b.row3);
    public static double4x4 operator -(double4x4 a, double4x4 b) => new(a.row0 - b.row0, a.row1 - b.row1, a.row2 - b.row2, a.row3 - b.row3);
    public static bool operator ==(double4x4 a, double4x4 b) => a.row0 == b.row0 && a.row1 == b.row1 && a.row2 == b.row2 && a.row3 == b.row3;
    public static bool operator !=(double4x4 a, double4x4 b) => !(a == b);

    // Changing the size keeps the upper-left corner; new rows and columns come from the identity.
    // Float to double widens implicitly, double to float narrows explicitly.
    public static explicit operator double4x4(double2x2 v) => new(
        new double4(v.Row0.x, v.Row0.y, 0, 0),
        new double4(v.Row1.x, v.Row1.y, 0, 0),
        new double4(0, 0, 1, 0),
        new double4(0, 0, 0, 1));
    public static explicit operator double4x4(double3x3 v) => new(
        new double4(v.Row0.x, v.Row0.y, v.Row0.z, 0),
        new double4(v.Row1.x, v.Row1.y, v.Row1.z, 0),
        new double4(v.Row2.x, v.Row2.y, v.Row2.z, 0),
        new double4(0, 0, 0, 1));
    public static implicit operator double4x4(float4x4 v) => new((double4)v.Row0, (double4)v.Row1, (double4)v.Row2, (double4)v.Row3);

    public bool Equals(double4x4 other) => row0.Equals(other.row0) && row1.Equals(other.row1) && row2.Equals(other.row2) && row3.Equals(other.row3);
    public override bool Equals(object? obj) => obj is double4x4 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(row0, row1, row2, row3);

    /// <summary>Formats as the list of rows, <c>[[a; b; ..]; [c; d; ..]; ..]</c>, with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) =>
        BracketText.Join(row0.ToString(format, provider), row1.ToString(format, provider), row2.ToString(format, provider), row3.ToString(format, provider));

    /// <summary>Parses the text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out double4x4 result) =>
        TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

    /// <summary>Parses the list of rows that ToString prints; false, with a zero result, on other text.</summary>
    public static bool TryParse(string? s, NumberStyles style, IFormatProvider? provider, out double4x4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !double4.TryParse(parts[0], style, provider, out double4 row0)
            || !double4.TryParse(parts[1], style, provider, out double4 row1)
            || !double4.TryParse(parts[2], style, provider, out double4 row2)
            || !double4.TryParse(parts[3], style, provider, out double4 row3))
        {
            return false;
        }
        result = new double4x4(row0, row1, row2, row3);
        return true;
    }

    private static double Dot(in double4 a, in double4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

    private double4 Row(int index) => index switch
    {
        0 => row0,
        1 => row1,
        2 => row2,
        3 => row3,
        _ => throw new IndexOutOfRangeException("Matrix row index out of range."),
    };

    private static double Element(in double4 row, int index) => index switch
    {
        0 => row.x,
        1 => row.y,
        2 => row.z,
        3 => row.w,
        _ => throw new IndexOutOfRangeException("Matrix column index out of range."),
    };
}
