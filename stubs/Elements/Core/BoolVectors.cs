// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;

namespace Elements.Core;

/// <summary>A vector of two <see cref="bool"/> lanes, <c>x, y</c>; the result of vector comparisons.</summary>
public readonly struct bool2 : IEquatable<bool2>, IFormattable
{
    public readonly bool x;
    public readonly bool y;

    public bool2(bool x, bool y)
    {
        this.x = x;
        this.y = y;
    }

    public static bool2 True => new(true, true);
    public static bool2 False => default;

    /// <summary>True when every lane is true.</summary>
    public bool All() => x && y;
    /// <summary>True when at least one lane is true.</summary>
    public bool Any() => x || y;
    /// <summary>True when no lane is true.</summary>
    public bool None() => !Any();
    /// <summary>True when an odd number of lanes are true.</summary>
    public bool XOR() => x ^ y;

    public static bool2 operator &(bool2 a, bool2 b) => new(a.x & b.x, a.y & b.y);
    public static bool2 operator |(bool2 a, bool2 b) => new(a.x | b.x, a.y | b.y);
    public static bool2 operator ^(bool2 a, bool2 b) => new(a.x ^ b.x, a.y ^ b.y);
    public static bool2 operator !(bool2 v) => new(!v.x, !v.y);
    public static bool2 operator ~(bool2 v) => !v;

    /// <summary>
    /// Moves the lanes towards <c>x</c> by <paramref name="count"/> places, reading the lanes
    /// as a row of bits from <c>x</c> to the last lane. Lanes pushed past <c>x</c> are lost and
    /// false fills in at the end; a negative count shifts the other way.
    /// </summary>
    public static bool2 operator <<(bool2 v, int count) => Shift(v, count);
    /// <summary>Moves the lanes away from <c>x</c>; the mirror of <c>&lt;&lt;</c>.</summary>
    public static bool2 operator >>(bool2 v, int count) => Shift(v, -count);

    private static bool2 Shift(bool2 v, int count)
    {
        return new(v.Lane(count), v.Lane(1 + count));
    }

    private bool Lane(int index) => index switch
    {
        0 => x,
        1 => y,
        _ => false,
    };

    public static bool operator ==(bool2 a, bool2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(bool2 a, bool2 b) => !(a == b);

    // More lanes widen implicitly (new lanes false); fewer lanes narrow explicitly.
    public static explicit operator bool2(bool3 v) => new(v.x, v.y);
    public static explicit operator bool2(bool4 v) => new(v.x, v.y);

    public bool Equals(bool2 other) => x.Equals(other.x) && y.Equals(other.y);
    public override bool Equals(object? obj) => obj is bool2 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y);

    /// <summary>Formats as <c>[True; False; ...]</c>; format and provider do not apply to bool lanes.</summary>
    public override string ToString() => BracketText.Join(x.ToString(), y.ToString());
    public string ToString(string? format) => ToString();
    public string ToString(IFormatProvider? provider) => ToString();
    public string ToString(string? format, IFormatProvider? provider) => ToString();

    /// <summary>Parses the <c>[True; False; ...]</c> form that ToString prints; the brackets are optional.</summary>
    public static bool TryParse(string? s, out bool2 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 2, out string[] parts)
            || !bool.TryParse(parts[0], out bool x)
            || !bool.TryParse(parts[1], out bool y))
        {
            return false;
        }
        result = new bool2(x, y);
        return true;
    }
}

/// <summary>A vector of three <see cref="bool"/> lanes, <c>x, y, z</c>; the result of vector comparisons.</summary>
public readonly struct bool3 : IEquatable<bool3>, IFormattable
{
    public readonly bool x;
    public readonly bool y;
    public readonly bool z;

    public bool3(bool x, bool y, bool z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static bool3 True => new(true, true, true);
    public static bool3 False => default;

    /// <summary>True when every lane is true.</summary>
    public bool All() => x && y && z;
    /// <summary>True when at least one lane is true.</summary>
    public bool Any() => x || y || z;
    /// <summary>True when no lane is true.</summary>
    public bool None() => !Any();
    /// <summary>True when an odd number of lanes are true.</summary>
    public bool XOR() => x ^ y ^ z;

    public static bool3 operator &(bool3 a, bool3 b) => new(a.x & b.x, a.y & b.y, a.z & b.z);
    public static bool3 operator |(bool3 a, bool3 b) => new(a.x | b.x, a.y | b.y, a.z | b.z);
    public static bool3 operator ^(bool3 a, bool3 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
    public static bool3 operator !(bool3 v) => new(!v.x, !v.y, !v.z);
    public static bool3 operator ~(bool3 v) => !v;

    /// <summary>
    /// Moves the lanes towards <c>x</c> by <paramref name="count"/> places, reading the lanes
    /// as a row of bits from <c>x</c> to the last lane. Lanes pushed past <c>x</c> are lost and
    /// false fills in at the end; a negative count shifts the other way.
    /// </summary>
    public static bool3 operator <<(bool3 v, int count) => Shift(v, count);
    /// <summary>Moves the lanes away from <c>x</c>; the mirror of <c>&lt;&lt;</c>.</summary>
    public static bool3 operator >>(bool3 v, int count) => Shift(v, -count);

    private static bool3 Shift(bool3 v, int count)
    {
        return new(v.Lane(count), v.Lane(1 + count), v.Lane(2 + count));
    }

    private bool Lane(int index) => index switch
    {
        0 => x,
        1 => y,
        2 => z,
        _ => false,
    };

    public static bool operator ==(bool3 a, bool3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(bool3 a, bool3 b) => !(a == b);

    // More lanes widen implicitly (new lanes false); fewer lanes narrow explicitly.
    public static implicit operator bool3(bool2 v) => new(v.x, v.y, false);
    public static explicit operator bool3(bool4 v) => new(v.x, v.y, v.z);

    public bool Equals(bool3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object? obj) => obj is bool3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z);

    /// <summary>Formats as <c>[True; False; ...]</c>; format and provider do not apply to bool lanes.</summary>
    public override string ToString() => BracketText.Join(x.ToString(), y.ToString(), z.ToString());
    public string ToString(string? format) => ToString();
    public string ToString(IFormatProvider? provider) => ToString();
    public string ToString(string? format, IFormatProvider? provider) => ToString();

    /// <summary>Parses the <c>[True; False; ...]</c> form that ToString prints; the brackets are optional.</summary>
    public static bool TryParse(string? s, out bool3 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 3, out string[] parts)
            || !bool.TryParse(parts[0], out bool x)
            || !bool.TryParse(parts[1], out bool y)
            || !bool.TryParse(parts[2], out bool z))
        {
            return false;
        }
        result = new bool3(x, y, z);
        return true;
    }
}

/// <summary>A vector of four <see cref="bool"/> lanes, <c>x, y, z, w</c>; the result of vector comparisons.</summary>
public readonly struct bool4 : IEquatable<bool4>, IFormattable
{
    public readonly bool x;
    public readonly bool y;
    public readonly bool z;
    public readonly bool w;

    public bool4(bool x, bool y, bool z, bool w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static bool4 True => new(true, true, true, true);
    public static bool4 False => default;

    /// <summary>True when every lane is true.</summary>
    public bool All() => x && y && z && w;
    /// <summary>True when at least one lane is true.</summary>
    public bool Any() => x || y || z || w;
    /// <summary>True when no lane is true.</summary>
    public bool None() => !Any();
    /// <summary>True when an odd number of lanes are true.</summary>
    public bool XOR() => x ^ y ^ z ^ w;

    public static bool4 operator &(bool4 a, bool4 b) => new(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
    public static bool4 operator |(bool4 a, bool4 b) => new(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
    public static bool4 operator ^(bool4 a, bool4 b) => new(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
    public static bool4 operator !(bool4 v) => new(!v.x, !v.y, !v.z, !v.w);
    public static bool4 operator ~(bool4 v) => !v;

    /// <summary>
    /// Moves the lanes towards <c>x</c> by <paramref name="count"/> places, reading the lanes
    /// as a row of bits from <c>x</c> to the last lane. Lanes pushed past <c>x</c> are lost and
    /// false fills in at the end; a negative count shifts the other way.
    /// </summary>
    public static bool4 operator <<(bool4 v, int count) => Shift(v, count);
    /// <summary>Moves the lanes away from <c>x</c>; the mirror of <c>&lt;&lt;</c>.</summary>
    public static bool4 operator >>(bool4 v, int count) => Shift(v, -count);

    private static bool4 Shift(bool4 v, int count)
    {
        return new(v.Lane(count), v.Lane(1 + count), v.Lane(2 + count), v.Lane(3 + count));
    }

    private bool Lane(int index) => index switch
    {
        0 => x,
        1 => y,
        2 => z,
        3 => w,
        _ => false,
    };

    public static bool operator ==(bool4 a, bool4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
    public static bool operator !=(bool4 a, bool4 b) => !(a == b);

    // More lanes widen implicitly (new lanes false); fewer lanes narrow explicitly.
    public static implicit operator bool4(bool2 v) => new(v.x, v.y, false, false);
    public static implicit operator bool4(bool3 v) => new(v.x, v.y, v.z, false);

    public bool Equals(bool4 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
    public override bool Equals(object? obj) => obj is bool4 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z, w);

    /// <summary>Formats as <c>[True; False; ...]</c>; format and provider do not apply to bool lanes.</summary>
    public override string ToString() => BracketText.Join(x.ToString(), y.ToString(), z.ToString(), w.ToString());
    public string ToString(string? format) => ToString();
    public string ToString(IFormatProvider? provider) => ToString();
    public string ToString(string? format, IFormatProvider? provider) => ToString();

    /// <summary>Parses the <c>[True; False; ...]</c> form that ToString prints; the brackets are optional.</summary>
    public static bool TryParse(string? s, out bool4 result)
    {
        result = default;
        if (!BracketText.TrySplit(s, 4, out string[] parts)
            || !bool.TryParse(parts[0], out bool x)
            || !bool.TryParse(parts[1], out bool y)
            || !bool.TryParse(parts[2], out bool z)
            || !bool.TryParse(parts[3], out bool w))
        {
            return false;
        }
        result = new bool4(x, y, z, w);
        return true;
    }
}
