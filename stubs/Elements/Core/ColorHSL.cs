// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>
/// A color as hue, saturation and lightness, each normally 0..1, plus alpha. The hue wraps round.
/// Lightness 0 is black, 1 white and 0.5 the pure hue at full saturation. The numbers describe
/// sRGB-encoded channels.
/// </summary>
public struct ColorHSL : IEquatable<ColorHSL>
{
    public float h;
    public float s;
    public float l;
    public float a;

    /// <summary>A color from its hue, saturation, lightness and alpha; by default the pure, opaque hue.</summary>
    public ColorHSL(float h, float s = 1f, float l = 0.5f, float a = 1f)
    {
        this.h = h;
        this.s = s;
        this.l = l;
        this.a = a;
    }

    /// <summary>The hue, saturation and lightness of a plain color's channels.</summary>
    public ColorHSL(in color c)
    {
        float max = MathF.Max(c.r, MathF.Max(c.g, c.b));
        float min = MathF.Min(c.r, MathF.Min(c.g, c.b));
        h = Hue(c, max, min);
        l = (max + min) / 2f;
        float chroma = max - min;
        s = chroma == 0f ? 0f : chroma / (1f - MathF.Abs(2f * l - 1f));
        a = c.a;
    }

    /// <summary>The hue, saturation and lightness of the color's sRGB-encoded channels.</summary>
    public ColorHSL(in colorX c)
        : this(c.ToProfile(ColorProfile.sRGB))
    {
    }

    /// <summary>The plain (sRGB) color.</summary>
    public readonly color ToRGB()
    {
        float hue = (h - MathF.Floor(h)) * 6f;
        float chroma = (1f - MathF.Abs(2f * l - 1f)) * s;
        float x = chroma * (1f - MathF.Abs(hue % 2f - 1f));
        return FromChroma(hue, chroma, x, l - chroma / 2f, a);
    }

    /// <summary>The color in <paramref name="profile"/>: built in sRGB, then converted.</summary>
    public readonly colorX ToRGB(ColorProfile profile) => new colorX(ToRGB(), ColorProfile.sRGB).ConvertProfile(profile);

    /// <summary>The hue (0..1) of a color whose largest and smallest channels are given; 0 for greys.</summary>
    internal static float Hue(in color c, float max, float min)
    {
        float chroma = max - min;
        if (chroma == 0f)
            return 0f;
        float sector;
        if (max == c.r)
            sector = (c.g - c.b) / chroma;
        else if (max == c.g)
            sector = (c.b - c.r) / chroma + 2f;
        else
            sector = (c.r - c.g) / chroma + 4f;
        sector /= 6f;
        return sector - MathF.Floor(sector);
    }

    /// <summary>Assembles red, green and blue from the hue sector (0..6), the chroma, the middle channel and the shared offset.</summary>
    internal static color FromChroma(float hue, float chroma, float x, float offset, float alpha)
    {
        (float r, float g, float b) = (int)hue switch
        {
            0 => (chroma, x, 0f),
            1 => (x, chroma, 0f),
            2 => (0f, chroma, x),
            3 => (0f, x, chroma),
            4 => (x, 0f, chroma),
            _ => (chroma, 0f, x),
        };
        return new color(r + offset, g + offset, b + offset, alpha);
    }

    public readonly bool Equals(ColorHSL other) => h == other.h && s == other.s && l == other.l && a == other.a;
    public override readonly bool Equals(object? obj) => obj is ColorHSL other && Equals(other);
    public override readonly int GetHashCode() => HashCode.Combine(h, s, l, a);
    public override readonly string ToString() => $"HSL({h}, {s}, {l}, {a})";
}
