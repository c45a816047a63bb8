// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Physical colors. Spectra are weighted with the CIE 1931 standard observer (its colour matching
    // functions approximated by sums of piecewise Gaussians), converted from XYZ to linear sRGB
    // (D65), kept inside the gamut by dropping negative channels, and scaled so the brightest channel
    // is 1. The colorX forms are linear; the plain color forms are sRGB encoded.

    /// <summary>The color of a black body (an ideal glowing object) at <paramref name="temperature"/> kelvin, e.g. 1900 K candle light, 6500 K daylight; black at 0 K or below.</summary>
    public static colorX BlackBodyColorX(float temperature)
    {
        if (!(temperature > 0f))
            return new colorX(0f, 0f, 0f, 1f, ColorProfile.Linear);
        double x = 0, y = 0, z = 0;
        for (double nm = 380; nm <= 780; nm += 5)
        {
            double power = Planck(nm * 1e-9, temperature);
            ColorMatching(nm, out double cx, out double cy, out double cz);
            x += power * cx;
            y += power * cy;
            z += power * cz;
        }
        return XyzToNormalizedLinear(x, y, z);
    }

    /// <inheritdoc cref="BlackBodyColorX(float)"/>
    public static color BlackBodyColor(float temperature) => BlackBodyColorX(temperature).ToProfile(ColorProfile.sRGB);

    /// <summary>The color of monochromatic light of <paramref name="wavelength"/> nanometres, at full brightness; black outside 380..780 nm.</summary>
    public static colorX WavelengthColorX(float wavelength)
    {
        if (!(wavelength >= 380f && wavelength <= 780f))
            return new colorX(0f, 0f, 0f, 1f, ColorProfile.Linear);
        ColorMatching(wavelength, out double x, out double y, out double z);
        return XyzToNormalizedLinear(x, y, z);
    }

    /// <inheritdoc cref="WavelengthColorX(float)"/>
    public static color WavelengthColor(float wavelength) => WavelengthColorX(wavelength).ToProfile(ColorProfile.sRGB);

    /// <summary>Planck's law: the spectral radiance of a black body (up to a constant factor).</summary>
    static double Planck(double wavelengthMeters, double kelvin)
    {
        const double SecondRadiationConstant = 1.438776877e-2; // h·c / k in metre-kelvin
        double l5 = Math.Pow(wavelengthMeters, 5);
        return 1.0 / (l5 * (Math.Exp(SecondRadiationConstant / (wavelengthMeters * kelvin)) - 1.0));
    }

    /// <summary>The CIE 1931 2° colour matching functions at a wavelength in nanometres (multi-lobe Gaussian fit).</summary>
    static void ColorMatching(double nm, out double x, out double y, out double z)
    {
        x = 1.056 * Lobe(nm, 599.8, 37.9, 31.0) + 0.362 * Lobe(nm, 442.0, 16.0, 26.7) - 0.065 * Lobe(nm, 501.1, 20.4, 26.2);
        y = 0.821 * Lobe(nm, 568.8, 46.9, 40.5) + 0.286 * Lobe(nm, 530.9, 16.3, 31.1);
        z = 1.217 * Lobe(nm, 437.0, 11.8, 36.0) + 0.681 * Lobe(nm, 459.0, 26.0, 13.8);
    }

    /// <summary>A Gaussian with different widths below and above its centre.</summary>
    static double Lobe(double x, double center, double widthBelow, double widthAbove)
    {
        double t = (x - center) / (x < center ? widthBelow : widthAbove);
        return Math.Exp(-0.5 * t * t);
    }

    static colorX XyzToNormalizedLinear(double x, double y, double z)
    {
        double r = Math.Max(0.0, 3.2406 * x - 1.5372 * y - 0.4986 * z);
        double g = Math.Max(0.0, -0.9689 * x + 1.8758 * y + 0.0415 * z);
        double b = Math.Max(0.0, 0.0557 * x - 0.2040 * y + 1.0570 * z);
        double peak = Math.Max(r, Math.Max(g, b));
        if (!(peak > 0.0) || !double.IsFinite(peak))
            return new colorX(0f, 0f, 0f, 1f, ColorProfile.Linear);
        return new colorX((float)(r / peak), (float)(g / peak), (float)(b / peak), 1f, ColorProfile.Linear);
    }
}
