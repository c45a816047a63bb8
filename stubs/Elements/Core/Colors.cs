// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System;
using System.Globalization;

// The callers name the type "color"; the warning about all-lowercase type names does not apply.
#pragma warning disable CS8981

namespace Elements.Core;

/// <summary>How the channel numbers of a <see cref="colorX"/> are to be read.</summary>
public enum ColorProfile
{
    /// <summary>Linear light: the numbers are proportional to intensity.</summary>
    Linear,

    /// <summary>sRGB encoded: the numbers are gamma encoded as in images and hex codes.</summary>
    sRGB,
}

/// <summary>
/// A color of four <see cref="float"/> channels, <c>r, g, b, a</c>, with no profile of its own
/// (a plain color is read as sRGB where a profile is needed). Channels may leave 0..1 (HDR).
/// Arithmetic and comparisons work channel by channel, alpha included.
/// </summary>
public readonly struct color : IEquatable<color>, IFormattable
{
    public readonly float r;
    public readonly float g;
    public readonly float b;
    public readonly float a;

    public color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static color White => new(1f, 1f, 1f, 1f);
    public static color NaN => new(float.NaN, float.NaN, float.NaN, float.NaN);

    /// <summary>The red, green and blue channels turned over (1 - c); alpha is kept.</summary>
    public color Inverted => new(1f - r, 1f - g, 1f - b, a);

    /// <summary>Relative luminance of the channel numbers with the Rec. 709 weights.</summary>
    public float Luminance => 0.2126f * r + 0.7152f * g + 0.0722f * b;

    public color Mask(in bool4 mask, in color onFalse) => new(
        mask.x ? r : onFalse.r, mask.y ? g : onFalse.g, mask.z ? b : onFalse.b, mask.w ? a : onFalse.a);

    // Channel edits. Set and Mul leave the range alone; Add keeps the channel within 0..1, and the
    // _HDR variants only keep it from going below 0.

    public color SetR(float value) => new(value, g, b, a);
    public color SetG(float value) => new(r, value, b, a);
    public color SetB(float value) => new(r, g, value, a);
    public color SetA(float value) => new(r, g, b, value);

    public color MulR(float factor) => new(r * factor, g, b, a);
    public color MulG(float factor) => new(r, g * factor, b, a);
    public color MulB(float factor) => new(r, g, b * factor, a);
    public color MulA(float factor) => new(r, g, b, a * factor);
    /// <summary>Scales red, green and blue; alpha is kept.</summary>
    public color MulRGB(float factor) => new(r * factor, g * factor, b * factor, a);

    public color AddR(float amount) => new(Clamp01(r + amount), g, b, a);
    public color AddG(float amount) => new(r, Clamp01(g + amount), b, a);
    public color AddB(float amount) => new(r, g, Clamp01(b + amount), a);
    public color AddA(float amount) => new(r, g, b, Clamp01(a + amount));
    public color AddR_HDR(float amount) => new(MathF.Max(0f, r + amount), g, b, a);
    public color AddG_HDR(float amount) => new(r, MathF.Max(0f, g + amount), b, a);
    public color AddB_HDR(float amount) => new(r, g, MathF.Max(0f, b + amount), a);

    // HSV edits: hue runs 0..1 and wraps round; saturation stays within 0..1; value stays within
    // 0..1 for AddValue and only above 0 for the others.

    public color SetHue(float hue)
    {
        ToHsv(out _, out float s, out float v);
        return FromHsv(hue, s, v);
    }

    public color AddHue(float amount)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h + amount, s, v);
    }

    public color MulHue(float factor)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h * factor, s, v);
    }

    public color SetSaturation(float saturation)
    {
        ToHsv(out float h, out _, out float v);
        return FromHsv(h, Clamp01(saturation), v);
    }

    public color AddSaturation(float amount)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h, Clamp01(s + amount), v);
    }

    public color MulSaturation(float factor)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h, Clamp01(s * factor), v);
    }

    public color SetValue(float value)
    {
        ToHsv(out float h, out float s, out _);
        return FromHsv(h, s, MathF.Max(0f, value));
    }

    public color AddValue(float amount)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h, s, Clamp01(v + amount));
    }

    public color AddValueHDR(float amount)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h, s, MathF.Max(0f, v + amount));
    }

    public color MulValue(float factor)
    {
        ToHsv(out float h, out float s, out float v);
        return FromHsv(h, s, MathF.Max(0f, v * factor));
    }

    /// <summary>
    /// Raises red, green and blue to <paramref name="gamma"/>. A color brighter than 1 is first
    /// divided by its brightest channel and multiplied back after, so only its hue and saturation
    /// are bent, not its intensity. Alpha is kept.
    /// </summary>
    public color ApplyHDRGamma(float gamma)
    {
        float peak = MathF.Max(r, MathF.Max(g, b));
        float scale = peak > 1f ? peak : 1f;
        return new(Gamma(r / scale) * scale, Gamma(g / scale) * scale, Gamma(b / scale) * scale, a);

        float Gamma(float c) => MathF.CopySign(MathF.Pow(MathF.Abs(c), gamma), c);
    }

    // Blends: the source is laid over the destination, with the source alpha as its weight.

    /// <summary>Source composited over destination ("over").</summary>
    public static color AlphaBlend(in color src, in color dst)
    {
        float outA = src.a + dst.a * (1f - src.a);
        if (outA <= 0f)
        {
            return default;
        }
        float dstWeight = dst.a * (1f - src.a);
        return new(
            (src.r * src.a + dst.r * dstWeight) / outA,
            (src.g * src.a + dst.g * dstWeight) / outA,
            (src.b * src.a + dst.b * dstWeight) / outA,
            outA);
    }

    /// <summary>Destination plus the source weighted by its alpha; the result may exceed 1.</summary>
    public static color AdditiveBlend(in color src, in color dst) => new(
        dst.r + src.r * src.a,
        dst.g + src.g * src.a,
        dst.b + src.b * src.a,
        CoverAlpha(src, dst));

    /// <summary>Destination multiplied by the source, faded towards no change as the source alpha drops.</summary>
    public static color MultiplicativeBlend(in color src, in color dst) => new(
        dst.r * (1f + (src.r - 1f) * src.a),
        dst.g * (1f + (src.g - 1f) * src.a),
        dst.b * (1f + (src.b - 1f) * src.a),
        dst.a);

    /// <summary>Additive blend that eases off as the destination nears 1 (a "screen"), so it does not pass 1.</summary>
    public static color SoftAdditiveBlend(in color src, in color dst) => new(
        dst.r + src.r * src.a * MathF.Max(0f, 1f - dst.r),
        dst.g + src.g * src.a * MathF.Max(0f, 1f - dst.g),
        dst.b + src.b * src.a * MathF.Max(0f, 1f - dst.b),
        CoverAlpha(src, dst));

    private static float CoverAlpha(in color src, in color dst) => src.a + dst.a * (1f - src.a);

    /// <summary>
    /// <c>#RRGGBB</c>, or <c>#RRGGBBAA</c> with alpha, from the channels clamped to 0..1.
    /// <paramref name="prefix"/> replaces the <c>#</c>; null means none.
    /// </summary>
    public string ToHexString(bool includeAlpha = false, string? prefix = "#")
    {
        string hex = Hex(r, 255, "X2") + Hex(g, 255, "X2") + Hex(b, 255, "X2");
        return (prefix ?? "") + (includeAlpha ? hex + Hex(a, 255, "X2") : hex);
    }

    /// <summary>The four-bit form <c>#RGB</c>, or <c>#RGBA</c> with alpha; see <see cref="ToHexString"/>.</summary>
    public string ToShortHexString(bool includeAlpha = false, string? prefix = "#")
    {
        string hex = Hex(r, 15, "X1") + Hex(g, 15, "X1") + Hex(b, 15, "X1");
        return (prefix ?? "") + (includeAlpha ? hex + Hex(a, 15, "X1") : hex);
    }

    /// <summary>
    /// Reads <c>RGB</c>, <c>RGBA</c>, <c>RRGGBB</c> or <c>RRGGBBAA</c> hex digits, after an optional
    /// <c>#</c> or <c>0x</c>; a missing alpha is 1. Returns false, with a zero result, on other text.
    /// </summary>
    public static bool FromHexCode(string? hexCode, out color result)
    {
        result = default;
        if (hexCode == null)
        {
            return false;
        }
        string hex = hexCode.Trim();
        if (hex.StartsWith('#'))
        {
            hex = hex.Substring(1);
        }
        else if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
            hex = hex.Substring(2);
        }
        if (!ulong.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ulong bits))
        {
            return false;
        }
        int digits = hex.Length switch { 3 or 4 => 1, 6 or 8 => 2, _ => 0 };
        if (digits == 0)
        {
            return false;
        }
        bool hasAlpha = hex.Length == 4 || hex.Length == 8;
        int bitsPerChannel = digits * 4;
        float max = (1 << bitsPerChannel) - 1;
        int channels = hasAlpha ? 4 : 3;
        float Channel(int index) => ((bits >> ((channels - 1 - index) * bitsPerChannel)) & (ulong)max) / max;
        result = new color(Channel(0), Channel(1), Channel(2), hasAlpha ? Channel(3) : 1f);
        return true;
    }

    public static color operator +(color a, color b) => new(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
    public static color operator +(color a, float b) => new(a.r + b, a.g + b, a.b + b, a.a + b);
    public static color operator +(float a, color b) => new(a + b.r, a + b.g, a + b.b, a + b.a);
    public static color operator -(color a, color b) => new(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a);
    public static color operator -(color a, float b) => new(a.r - b, a.g - b, a.b - b, a.a - b);
    public static color operator -(float a, color b) => new(a - b.r, a - b.g, a - b.b, a - b.a);
    public static color operator *(color a, color b) => new(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a);
    public static color operator *(color a, float b) => new(a.r * b, a.g * b, a.b * b, a.a * b);
    public static color operator *(float a, color b) => new(a * b.r, a * b.g, a * b.b, a * b.a);
    public static color operator /(color a, color b) => new(a.r / b.r, a.g / b.g, a.b / b.b, a.a / b.a);
    public static color operator /(color a, float b) => new(a.r / b, a.g / b, a.b / b, a.a / b);
    public static color operator /(float a, color b) => new(a / b.r, a / b.g, a / b.b, a / b.a);
    public static color operator %(color a, color b) => new(a.r % b.r, a.g % b.g, a.b % b.b, a.a % b.a);
    public static color operator %(color a, float b) => new(a.r % b, a.g % b, a.b % b, a.a % b);
    public static color operator %(float a, color b) => new(a % b.r, a % b.g, a % b.b, a % b.a);
    public static color operator -(color c) => new(-c.r, -c.g, -c.b, -c.a);

    public static bool4 operator <(color a, color b) => new(a.r < b.r, a.g < b.g, a.b < b.b, a.a < b.a);
    public static bool4 operator <=(color a, color b) => new(a.r <= b.r, a.g <= b.g, a.b <= b.b, a.a <= b.a);
    public static bool4 operator >(color a, color b) => new(a.r > b.r, a.g > b.g, a.b > b.b, a.a > b.a);
    public static bool4 operator >=(color a, color b) => new(a.r >= b.r, a.g >= b.g, a.b >= b.b, a.a >= b.a);

    public static bool operator ==(color a, color b) => a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
    public static bool operator !=(color a, color b) => !(a == b);

    public static implicit operator color(float4 v) => new(v.x, v.y, v.z, v.w);
    public static implicit operator float4(color c) => new(c.r, c.g, c.b, c.a);

    public bool Equals(color other) => r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a);
    public override bool Equals(object? obj) => obj is color other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(r, g, b, a);

    /// <summary>Formats as <c>[r; g; b; a]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) => ((float4)this).ToString(format, provider);

    /// <summary>Parses the <c>[r; g; b; a]</c> text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out color result)
    {
        bool parsed = float4.TryParse(s, out float4 v);
        result = v;
        return parsed;
    }

    private static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

    private static string Hex(float channel, int max, string format) =>
        ((int)MathF.Round(Clamp01(channel) * max)).ToString(format, CultureInfo.InvariantCulture);

    /// <summary>Hue (0..1), saturation and value of the red, green and blue channels.</summary>
    private void ToHsv(out float h, out float s, out float v)
    {
        float max = MathF.Max(r, MathF.Max(g, b));
        float min = MathF.Min(r, MathF.Min(g, b));
        float delta = max - min;
        v = max;
        s = max > 0f ? delta / max : 0f;
        if (delta <= 0f)
        {
            h = 0f;
            return;
        }
        if (max == r)
        {
            h = (g - b) / delta;
        }
        else if (max == g)
        {
            h = (b - r) / delta + 2f;
        }
        else
        {
            h = (r - g) / delta + 4f;
        }
        h /= 6f;
        if (h < 0f)
        {
            h += 1f;
        }
    }

    /// <summary>The color of the given hue (wrapped into 0..1), saturation and value, with this alpha.</summary>
    private color FromHsv(float h, float s, float v)
    {
        float sector = (h - MathF.Floor(h)) * 6f;
        float chroma = v * s;
        float second = chroma * (1f - MathF.Abs(sector % 2f - 1f));
        float m = v - chroma;
        (float r1, float g1, float b1) = (int)sector switch
        {
            0 => (chroma, second, 0f),
            1 => (second, chroma, 0f),
            2 => (0f, chroma, second),
            3 => (0f, second, chroma),
            4 => (second, 0f, chroma),
            _ => (chroma, 0f, second),
        };
        return new color(r1 + m, g1 + m, b1 + m, a);
    }
}

/// <summary>
/// A color of four <see cref="byte"/> channels, <c>r, g, b, a</c>, each 0..255. Arithmetic works
/// channel by channel and wraps round like <see cref="byte"/> arithmetic in C#.
/// </summary>
public readonly struct color32 : IEquatable<color32>, IFormattable
{
    public readonly byte r;
    public readonly byte g;
    public readonly byte b;
    public readonly byte a;

    public color32(byte r, byte g, byte b, byte a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static color32 White => new(255, 255, 255, 255);

    public color32 Mask(in bool4 mask, in color32 onFalse) => new(
        mask.x ? r : onFalse.r, mask.y ? g : onFalse.g, mask.z ? b : onFalse.b, mask.w ? a : onFalse.a);

    public static color32 operator +(color32 a, color32 b) => new((byte)(a.r + b.r), (byte)(a.g + b.g), (byte)(a.b + b.b), (byte)(a.a + b.a));
    public static color32 operator +(color32 a, byte b) => new((byte)(a.r + b), (byte)(a.g + b), (byte)(a.b + b), (byte)(a.a + b));
    public static color32 operator +(byte a, color32 b) => new((byte)(a + b.r), (byte)(a + b.g), (byte)(a + b.b), (byte)(a + b.a));
    public static color32 operator -(color32 a, color32 b) => new((byte)(a.r - b.r), (byte)(a.g - b.g), (byte)(a.b - b.b), (byte)(a.a - b.a));
    public static color32 operator -(color32 a, byte b) => new((byte)(a.r - b), (byte)(a.g - b), (byte)(a.b - b), (byte)(a.a - b));
    public static color32 operator -(byte a, color32 b) => new((byte)(a - b.r), (byte)(a - b.g), (byte)(a - b.b), (byte)(a - b.a));
    public static color32 operator *(color32 a, color32 b) => new((byte)(a.r * b.r), (byte)(a.g * b.g), (byte)(a.b * b.b), (byte)(a.a * b.a));
    public static color32 operator *(color32 a, byte b) => new((byte)(a.r * b), (byte)(a.g * b), (byte)(a.b * b), (byte)(a.a * b));
    public static color32 operator *(byte a, color32 b) => new((byte)(a * b.r), (byte)(a * b.g), (byte)(a * b.b), (byte)(a * b.a));
    public static color32 operator /(color32 a, color32 b) => new((byte)(a.r / b.r), (byte)(a.g / b.g), (byte)(a.b / b.b), (byte)(a.a / b.a));
    public static color32 operator /(color32 a, byte b) => new((byte)(a.r / b), (byte)(a.g / b), (byte)(a.b / b), (byte)(a.a / b));
    public static color32 operator /(byte a, color32 b) => new((byte)(a / b.r), (byte)(a / b.g), (byte)(a / b.b), (byte)(a / b.a));
    public static color32 operator %(color32 a, color32 b) => new((byte)(a.r % b.r), (byte)(a.g % b.g), (byte)(a.b % b.b), (byte)(a.a % b.a));
    public static color32 operator %(color32 a, byte b) => new((byte)(a.r % b), (byte)(a.g % b), (byte)(a.b % b), (byte)(a.a % b));
    public static color32 operator %(byte a, color32 b) => new((byte)(a % b.r), (byte)(a % b.g), (byte)(a % b.b), (byte)(a % b.a));

    public static bool4 operator <(color32 a, color32 b) => new(a.r < b.r, a.g < b.g, a.b < b.b, a.a < b.a);
    public static bool4 operator <=(color32 a, color32 b) => new(a.r <= b.r, a.g <= b.g, a.b <= b.b, a.a <= b.a);
    public static bool4 operator >(color32 a, color32 b) => new(a.r > b.r, a.g > b.g, a.b > b.b, a.a > b.a);
    public static bool4 operator >=(color32 a, color32 b) => new(a.r >= b.r, a.g >= b.g, a.b >= b.b, a.a >= b.a);

    public static bool operator ==(color32 a, color32 b) => a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
    public static bool operator !=(color32 a, color32 b) => !(a == b);

    public bool Equals(color32 other) => this == other;
    public override bool Equals(object? obj) => obj is color32 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(r, g, b, a);

    /// <summary>Formats as <c>[r; g; b; a]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);
    public string ToString(string? format, IFormatProvider? provider) => new byte4(r, g, b, a).ToString(format, provider);

    /// <summary>Parses the <c>[r; g; b; a]</c> text ToString prints, with the invariant culture.</summary>
    public static bool TryParse(string? s, out color32 result)
    {
        bool parsed = byte4.TryParse(s, out byte4 v);
        result = new color32(v.x, v.y, v.z, v.w);
        return parsed;
    }
}

/// <summary>
/// A <see cref="color"/> together with the <see cref="ColorProfile"/> its numbers are in. Converting
/// between profiles changes the numbers so the color looks the same; relabelling does not.
/// Where two colors meet (arithmetic, comparison, masking) the second is first converted into the
/// profile of the first, and the result keeps the first one's profile.
/// </summary>
public readonly struct colorX : IEquatable<colorX>, IFormattable
{
    public readonly color baseColor;
    public readonly ColorProfile profile;

    public colorX(float r, float g, float b, float a, ColorProfile profile)
    {
        baseColor = new color(r, g, b, a);
        this.profile = profile;
    }

    public colorX(in color baseColor, ColorProfile profile)
    {
        this.baseColor = baseColor;
        this.profile = profile;
    }

    public static colorX White => new(color.White, ColorProfile.sRGB);
    public static colorX NaN => new(color.NaN, ColorProfile.sRGB);

    public float r => baseColor.r;
    public float g => baseColor.g;
    public float b => baseColor.b;
    public float a => baseColor.a;

    /// <summary>The same color with its numbers converted into <paramref name="target"/>.</summary>
    public colorX ConvertProfile(ColorProfile target) => new(ToProfile(target), target);

    /// <summary>
    /// The channel numbers in <paramref name="target"/>, with the standard sRGB transfer curve
    /// (extended to values outside 0..1 by symmetry). Alpha is never converted.
    /// </summary>
    public color ToProfile(ColorProfile target)
    {
        if (target == profile)
        {
            return baseColor;
        }
        Func<float, float> convert = target == ColorProfile.Linear ? SRGBToLinear : LinearToSRGB;
        return new color(convert(baseColor.r), convert(baseColor.g), convert(baseColor.b), baseColor.a);
    }

    /// <summary>Inverts the numbers in this color's own profile; alpha is kept.</summary>
    public colorX Inverted => new(baseColor.Inverted, profile);

    /// <summary>Relative luminance (Rec. 709 weights) of the linear light of this color.</summary>
    public float Luminance => ToProfile(ColorProfile.Linear).Luminance;

    public colorX Mask(in bool4 mask, in colorX onFalse) => new(baseColor.Mask(mask, onFalse.ToProfile(profile)), profile);

    // Channel and HSV edits work on the numbers in this color's own profile; see color.

    public colorX SetR(float value) => new(baseColor.SetR(value), profile);
    public colorX SetG(float value) => new(baseColor.SetG(value), profile);
    public colorX SetB(float value) => new(baseColor.SetB(value), profile);
    public colorX SetA(float value) => new(baseColor.SetA(value), profile);
    public colorX MulR(float factor) => new(baseColor.MulR(factor), profile);
    public colorX MulG(float factor) => new(baseColor.MulG(factor), profile);
    public colorX MulB(float factor) => new(baseColor.MulB(factor), profile);
    public colorX MulA(float factor) => new(baseColor.MulA(factor), profile);
    public colorX MulRGB(float factor) => new(baseColor.MulRGB(factor), profile);
    public colorX AddR(float amount) => new(baseColor.AddR(amount), profile);
    public colorX AddG(float amount) => new(baseColor.AddG(amount), profile);
    public colorX AddB(float amount) => new(baseColor.AddB(amount), profile);
    public colorX AddA(float amount) => new(baseColor.AddA(amount), profile);
    public colorX AddR_HDR(float amount) => new(baseColor.AddR_HDR(amount), profile);
    public colorX AddG_HDR(float amount) => new(baseColor.AddG_HDR(amount), profile);
    public colorX AddB_HDR(float amount) => new(baseColor.AddB_HDR(amount), profile);
    public colorX SetHue(float hue) => new(baseColor.SetHue(hue), profile);
    public colorX AddHue(float amount) => new(baseColor.AddHue(amount), profile);
    public colorX MulHue(float factor) => new(baseColor.MulHue(factor), profile);
    public colorX SetSaturation(float saturation) => new(baseColor.SetSaturation(saturation), profile);
    public colorX AddSaturation(float amount) => new(baseColor.AddSaturation(amount), profile);
    public colorX MulSaturation(float factor) => new(baseColor.MulSaturation(factor), profile);
    public colorX SetValue(float value) => new(baseColor.SetValue(value), profile);
    public colorX AddValue(float amount) => new(baseColor.AddValue(amount), profile);
    public colorX AddValueHDR(float amount) => new(baseColor.AddValueHDR(amount), profile);
    public colorX MulValue(float factor) => new(baseColor.MulValue(factor), profile);
    public colorX ApplyHDRGamma(float gamma) => new(baseColor.ApplyHDRGamma(gamma), profile);

    // Blends are done in linear light, where mixing light is additive, and the result is given in
    // the source's profile.

    public static colorX AlphaBlend(in colorX src, in colorX dst) => Blend(src, dst, color.AlphaBlend);
    public static colorX AdditiveBlend(in colorX src, in colorX dst) => Blend(src, dst, color.AdditiveBlend);
    public static colorX MultiplicativeBlend(in colorX src, in colorX dst) => Blend(src, dst, color.MultiplicativeBlend);
    public static colorX SoftAdditiveBlend(in colorX src, in colorX dst) => Blend(src, dst, color.SoftAdditiveBlend);

    private delegate color BlendFunction(in color src, in color dst);

    private static colorX Blend(in colorX src, in colorX dst, BlendFunction blend)
    {
        var linear = new colorX(blend(src.ToProfile(ColorProfile.Linear), dst.ToProfile(ColorProfile.Linear)), ColorProfile.Linear);
        return linear.ConvertProfile(src.profile);
    }

    /// <summary>The hex code of this color in sRGB, as hex codes are; see <see cref="color.ToHexString"/>.</summary>
    public string ToHexString(bool includeAlpha = false, string? prefix = "#") =>
        ToProfile(ColorProfile.sRGB).ToHexString(includeAlpha, prefix);

    public string ToShortHexString(bool includeAlpha = false, string? prefix = "#") =>
        ToProfile(ColorProfile.sRGB).ToShortHexString(includeAlpha, prefix);

    /// <summary>Reads a hex code as an sRGB color; see <see cref="color.FromHexCode"/>.</summary>
    public static bool FromHexCode(string? hexCode, out colorX result)
    {
        bool parsed = color.FromHexCode(hexCode, out color c);
        result = new colorX(c, ColorProfile.sRGB);
        return parsed;
    }

    public static colorX operator +(colorX a, colorX b) => new(a.baseColor + b.ToProfile(a.profile), a.profile);
    public static colorX operator +(colorX a, float b) => new(a.baseColor + b, a.profile);
    public static colorX operator +(float a, colorX b) => new(a + b.baseColor, b.profile);
    public static colorX operator -(colorX a, colorX b) => new(a.baseColor - b.ToProfile(a.profile), a.profile);
    public static colorX operator -(colorX a, float b) => new(a.baseColor - b, a.profile);
    public static colorX operator -(float a, colorX b) => new(a - b.baseColor, b.profile);
    public static colorX operator *(colorX a, colorX b) => new(a.baseColor * b.ToProfile(a.profile), a.profile);
    public static colorX operator *(colorX a, float b) => new(a.baseColor * b, a.profile);
    public static colorX operator *(float a, colorX b) => new(a * b.baseColor, b.profile);
    public static colorX operator /(colorX a, colorX b) => new(a.baseColor / b.ToProfile(a.profile), a.profile);
    public static colorX operator /(colorX a, float b) => new(a.baseColor / b, a.profile);
    public static colorX operator /(float a, colorX b) => new(a / b.baseColor, b.profile);
    public static colorX operator %(colorX a, colorX b) => new(a.baseColor % b.ToProfile(a.profile), a.profile);
    public static colorX operator %(colorX a, float b) => new(a.baseColor % b, a.profile);
    public static colorX operator %(float a, colorX b) => new(a % b.baseColor, b.profile);
    public static colorX operator -(colorX c) => new(-c.baseColor, c.profile);

    public static bool4 operator <(colorX a, colorX b) => a.baseColor < b.ToProfile(a.profile);
    public static bool4 operator <=(colorX a, colorX b) => a.baseColor <= b.ToProfile(a.profile);
    public static bool4 operator >(colorX a, colorX b) => a.baseColor > b.ToProfile(a.profile);
    public static bool4 operator >=(colorX a, colorX b) => a.baseColor >= b.ToProfile(a.profile);

    /// <summary>Equal when both the profile and the numbers are equal.</summary>
    public static bool operator ==(colorX a, colorX b) => a.profile == b.profile && a.baseColor == b.baseColor;
    public static bool operator !=(colorX a, colorX b) => !(a == b);

    /// <summary>A plain color is read as sRGB.</summary>
    public static explicit operator colorX(color c) => new(c, ColorProfile.sRGB);
    /// <summary>The numbers in sRGB, the profile a plain color is read in.</summary>
    public static explicit operator color(colorX c) => c.ToProfile(ColorProfile.sRGB);
    /// <summary>The four numbers are read as an sRGB color.</summary>
    public static explicit operator colorX(float4 v) => new(v, ColorProfile.sRGB);
    /// <summary>The raw channel numbers, in whatever profile the color is in.</summary>
    public static explicit operator float4(colorX c) => c.baseColor;

    public bool Equals(colorX other) => profile == other.profile && baseColor.Equals(other.baseColor);
    public override bool Equals(object? obj) => obj is colorX other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(baseColor, profile);

    /// <summary>Formats as <c>[r; g; b; a; profile]</c> with the invariant culture.</summary>
    public override string ToString() => ToString(null, null);
    public string ToString(string? format) => ToString(format, null);
    public string ToString(IFormatProvider? provider) => ToString(null, provider);

    public string ToString(string? format, IFormatProvider? provider)
    {
        provider ??= CultureInfo.InvariantCulture;
        return BracketText.Join(r.ToString(format, provider), g.ToString(format, provider), b.ToString(format, provider),
            a.ToString(format, provider), profile.ToString());
    }

    /// <summary>
    /// Parses the <c>[r; g; b; a; profile]</c> text ToString prints, with the invariant culture;
    /// <c>[r; g; b; a]</c> without a profile is read as sRGB.
    /// </summary>
    public static bool TryParse(string? s, out colorX result)
    {
        result = default;
        if (color.TryParse(s, out color plain))
        {
            result = new colorX(plain, ColorProfile.sRGB);
            return true;
        }
        if (!BracketText.TrySplit(s, 5, out string[] parts)
            || !Enum.TryParse(parts[4], ignoreCase: true, out ColorProfile profile)
            || !Enum.IsDefined(profile)
            || !color.TryParse(BracketText.Join(parts[0], parts[1], parts[2], parts[3]), out plain))
        {
            return false;
        }
        result = new colorX(plain, profile);
        return true;
    }

    private static float SRGBToLinear(float c)
    {
        float m = MathF.Abs(c);
        float linear = m <= 0.04045f ? m / 12.92f : MathF.Pow((m + 0.055f) / 1.055f, 2.4f);
        return MathF.CopySign(linear, c);
    }

    private static float LinearToSRGB(float c)
    {
        float m = MathF.Abs(c);
        float encoded = m <= 0.0031308f ? m * 12.92f : 1.055f * MathF.Pow(m, 1f / 2.4f) - 0.055f;
        return MathF.CopySign(encoded, c);
    }
}
