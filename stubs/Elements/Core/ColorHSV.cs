// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>
/// A color as hue, saturation and value (brightness), each normally 0..1, plus alpha. The hue wraps
/// round (1.25 is the same as 0.25, -0.25 the same as 0.75). The numbers describe sRGB-encoded
/// channels, as color pickers do.
/// </summary>
public struct ColorHSV : IEquatable<ColorHSV>
{
    public float h;
    public float s;
    public float v;
    public float a;

    /// <summary>A color from its hue, saturation, value and alpha; by default fully saturated, bright and opaque.</summary>
    public ColorHSV(float h, float s = 1f, float v = 1f, float a = 1f)
    {
        this.h = h;
        this.s = s;
        this.v = v;
        this.a = a;
    }

    /// <summary>The hue, saturation and value of a plain color's channels.</summary>
    public ColorHSV(in color c)
    {
        float max = MathF.Max(c.r, MathF.Max(c.g, c.b));
        float min = MathF.Min(c.r, MathF.Min(c.g, c.b));
        h = ColorHSL.Hue(c, max, min);
        s = max > 0f ? (max - min) / max : 0f;
        v = max;
        a = c.a;
    }

    /// <summary>The hue, saturation and value of the color's sRGB-encoded channels.</summary>
    public ColorHSV(in colorX c)
        : this(c.ToProfile(ColorProfile.sRGB))
    {
    }

    /// <summary>The plain (sRGB) color.</summary>
    public readonly color ToRGB()
    {
        float hue = (h - MathF.Floor(h)) * 6f;
        float chroma = v * s;
        float x = chroma * (1f - MathF.Abs(hue % 2f - 1f));
        return ColorHSL.FromChroma(hue, chroma, x, v - chroma, a);
    }

    /// <summary>The color in <paramref name="profile"/>: built in sRGB, then converted.</summary>
    public readonly colorX ToRGB(ColorProfile profile) => new colorX(ToRGB(), ColorProfile.sRGB).ConvertProfile(profile);

    public readonly bool Equals(ColorHSV other) => h == other.h && s == other.s && v == other.v && a == other.a;
    public override readonly bool Equals(object? obj) => obj is ColorHSV other && Equals(other);
    public override readonly int GetHashCode() => HashCode.Combine(h, s, v, a);
    public override readonly string ToString() => $"HSV({h}, {s}, {v}, {a})";
}
