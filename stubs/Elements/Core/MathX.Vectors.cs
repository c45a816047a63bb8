// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Component-wise versions of the scalar functions for vectors and colors, and vector geometry.
    // Colors work on all four channels; a colorX keeps its profile, and a second colorX is first
    // converted into the profile of the first.

    /// <summary>The sine of each component, in radians.</summary>
    public static float2 Sin(in float2 a) => new float2(Sin(a.x), Sin(a.y));
    /// <inheritdoc cref="Sin(in float2)"/>
    public static float3 Sin(in float3 a) => new float3(Sin(a.x), Sin(a.y), Sin(a.z));
    /// <inheritdoc cref="Sin(in float2)"/>
    public static float4 Sin(in float4 a) => new float4(Sin(a.x), Sin(a.y), Sin(a.z), Sin(a.w));
    /// <inheritdoc cref="Sin(in float2)"/>
    public static double2 Sin(in double2 a) => new double2(Sin(a.x), Sin(a.y));
    /// <inheritdoc cref="Sin(in float2)"/>
    public static double4 Sin(in double4 a) => new double4(Sin(a.x), Sin(a.y), Sin(a.z), Sin(a.w));
    /// <inheritdoc cref="Sin(in float2)"/>
    public static colorX Sin(in colorX a) => new(Sin((float4)a.baseColor), a.profile);

    /// <summary>The cosine of each component, in radians.</summary>
    public static float2 Cos(in float2 a) => new float2(Cos(a.x), Cos(a.y));
    /// <inheritdoc cref="Cos(in float2)"/>
    public static float3 Cos(in float3 a) => new float3(Cos(a.x), Cos(a.y), Cos(a.z));
    /// <inheritdoc cref="Cos(in float2)"/>
    public static float4 Cos(in float4 a) => new float4(Cos(a.x), Cos(a.y), Cos(a.z), Cos(a.w));
    /// <inheritdoc cref="Cos(in float2)"/>
    public static double2 Cos(in double2 a) => new double2(Cos(a.x), Cos(a.y));
    /// <inheritdoc cref="Cos(in float2)"/>
    public static double4 Cos(in double4 a) => new double4(Cos(a.x), Cos(a.y), Cos(a.z), Cos(a.w));
    /// <inheritdoc cref="Cos(in float2)"/>
    public static colorX Cos(in colorX a) => new(Cos((float4)a.baseColor), a.profile);

    /// <summary>The tangent of each component, in radians.</summary>
    public static float2 Tan(in float2 a) => new float2(Tan(a.x), Tan(a.y));
    /// <inheritdoc cref="Tan(in float2)"/>
    public static float3 Tan(in float3 a) => new float3(Tan(a.x), Tan(a.y), Tan(a.z));
    /// <inheritdoc cref="Tan(in float2)"/>
    public static float4 Tan(in float4 a) => new float4(Tan(a.x), Tan(a.y), Tan(a.z), Tan(a.w));
    /// <inheritdoc cref="Tan(in float2)"/>
    public static double2 Tan(in double2 a) => new double2(Tan(a.x), Tan(a.y));
    /// <inheritdoc cref="Tan(in float2)"/>
    public static double4 Tan(in double4 a) => new double4(Tan(a.x), Tan(a.y), Tan(a.z), Tan(a.w));
    /// <inheritdoc cref="Tan(in float2)"/>
    public static colorX Tan(in colorX a) => new(Tan((float4)a.baseColor), a.profile);

    /// <summary>The arcsine of each component, in radians.</summary>
    public static float2 Asin(in float2 a) => new float2(Asin(a.x), Asin(a.y));
    /// <inheritdoc cref="Asin(in float2)"/>
    public static float3 Asin(in float3 a) => new float3(Asin(a.x), Asin(a.y), Asin(a.z));
    /// <inheritdoc cref="Asin(in float2)"/>
    public static float4 Asin(in float4 a) => new float4(Asin(a.x), Asin(a.y), Asin(a.z), Asin(a.w));
    /// <inheritdoc cref="Asin(in float2)"/>
    public static double2 Asin(in double2 a) => new double2(Asin(a.x), Asin(a.y));
    /// <inheritdoc cref="Asin(in float2)"/>
    public static double4 Asin(in double4 a) => new double4(Asin(a.x), Asin(a.y), Asin(a.z), Asin(a.w));
    /// <inheritdoc cref="Asin(in float2)"/>
    public static colorX Asin(in colorX a) => new(Asin((float4)a.baseColor), a.profile);

    /// <summary>The arccosine of each component, in radians.</summary>
    public static float2 Acos(in float2 a) => new float2(Acos(a.x), Acos(a.y));
    /// <inheritdoc cref="Acos(in float2)"/>
    public static float3 Acos(in float3 a) => new float3(Acos(a.x), Acos(a.y), Acos(a.z));
    /// <inheritdoc cref="Acos(in float2)"/>
    public static float4 Acos(in float4 a) => new float4(Acos(a.x), Acos(a.y), Acos(a.z), Acos(a.w));
    /// <inheritdoc cref="Acos(in float2)"/>
    public static double2 Acos(in double2 a) => new double2(Acos(a.x), Acos(a.y));
    /// <inheritdoc cref="Acos(in float2)"/>
    public static double4 Acos(in double4 a) => new double4(Acos(a.x), Acos(a.y), Acos(a.z), Acos(a.w));
    /// <inheritdoc cref="Acos(in float2)"/>
    public static colorX Acos(in colorX a) => new(Acos((float4)a.baseColor), a.profile);

    /// <summary>The arctangent of each component, in radians.</summary>
    public static float2 Atan(in float2 a) => new float2(Atan(a.x), Atan(a.y));
    /// <inheritdoc cref="Atan(in float2)"/>
    public static float3 Atan(in float3 a) => new float3(Atan(a.x), Atan(a.y), Atan(a.z));
    /// <inheritdoc cref="Atan(in float2)"/>
    public static float4 Atan(in float4 a) => new float4(Atan(a.x), Atan(a.y), Atan(a.z), Atan(a.w));
    /// <inheritdoc cref="Atan(in float2)"/>
    public static double2 Atan(in double2 a) => new double2(Atan(a.x), Atan(a.y));
    /// <inheritdoc cref="Atan(in float2)"/>
    public static double4 Atan(in double4 a) => new double4(Atan(a.x), Atan(a.y), Atan(a.z), Atan(a.w));
    /// <inheritdoc cref="Atan(in float2)"/>
    public static colorX Atan(in colorX a) => new(Atan((float4)a.baseColor), a.profile);

    /// <summary>e raised to each component.</summary>
    public static float2 Exp(in float2 a) => new float2(Exp(a.x), Exp(a.y));
    /// <inheritdoc cref="Exp(in float2)"/>
    public static float3 Exp(in float3 a) => new float3(Exp(a.x), Exp(a.y), Exp(a.z));
    /// <inheritdoc cref="Exp(in float2)"/>
    public static float4 Exp(in float4 a) => new float4(Exp(a.x), Exp(a.y), Exp(a.z), Exp(a.w));
    /// <inheritdoc cref="Exp(in float2)"/>
    public static double2 Exp(in double2 a) => new double2(Exp(a.x), Exp(a.y));
    /// <inheritdoc cref="Exp(in float2)"/>
    public static double4 Exp(in double4 a) => new double4(Exp(a.x), Exp(a.y), Exp(a.z), Exp(a.w));
    /// <inheritdoc cref="Exp(in float2)"/>
    public static colorX Exp(in colorX a) => new(Exp((float4)a.baseColor), a.profile);

    /// <summary>The natural logarithm of each component.</summary>
    public static float2 Log(in float2 a) => new float2(Log(a.x), Log(a.y));
    /// <inheritdoc cref="Log(in float2)"/>
    public static float3 Log(in float3 a) => new float3(Log(a.x), Log(a.y), Log(a.z));
    /// <inheritdoc cref="Log(in float2)"/>
    public static float4 Log(in float4 a) => new float4(Log(a.x), Log(a.y), Log(a.z), Log(a.w));
    /// <inheritdoc cref="Log(in float2)"/>
    public static double2 Log(in double2 a) => new double2(Log(a.x), Log(a.y));
    /// <inheritdoc cref="Log(in float2)"/>
    public static double4 Log(in double4 a) => new double4(Log(a.x), Log(a.y), Log(a.z), Log(a.w));
    /// <inheritdoc cref="Log(in float2)"/>
    public static colorX Log(in colorX a) => new(Log((float4)a.baseColor), a.profile);

    /// <summary>The base-10 logarithm of each component.</summary>
    public static float2 Log10(in float2 a) => new float2(Log10(a.x), Log10(a.y));
    /// <inheritdoc cref="Log10(in float2)"/>
    public static float3 Log10(in float3 a) => new float3(Log10(a.x), Log10(a.y), Log10(a.z));
    /// <inheritdoc cref="Log10(in float2)"/>
    public static float4 Log10(in float4 a) => new float4(Log10(a.x), Log10(a.y), Log10(a.z), Log10(a.w));
    /// <inheritdoc cref="Log10(in float2)"/>
    public static double2 Log10(in double2 a) => new double2(Log10(a.x), Log10(a.y));
    /// <inheritdoc cref="Log10(in float2)"/>
    public static double4 Log10(in double4 a) => new double4(Log10(a.x), Log10(a.y), Log10(a.z), Log10(a.w));
    /// <inheritdoc cref="Log10(in float2)"/>
    public static colorX Log10(in colorX a) => new(Log10((float4)a.baseColor), a.profile);

    /// <summary>The square root of each component.</summary>
    public static float2 Sqrt(in float2 a) => new float2(Sqrt(a.x), Sqrt(a.y));
    /// <inheritdoc cref="Sqrt(in float2)"/>
    public static float3 Sqrt(in float3 a) => new float3(Sqrt(a.x), Sqrt(a.y), Sqrt(a.z));
    /// <inheritdoc cref="Sqrt(in float2)"/>
    public static float4 Sqrt(in float4 a) => new float4(Sqrt(a.x), Sqrt(a.y), Sqrt(a.z), Sqrt(a.w));
    /// <inheritdoc cref="Sqrt(in float2)"/>
    public static double2 Sqrt(in double2 a) => new double2(Sqrt(a.x), Sqrt(a.y));
    /// <inheritdoc cref="Sqrt(in float2)"/>
    public static double4 Sqrt(in double4 a) => new double4(Sqrt(a.x), Sqrt(a.y), Sqrt(a.z), Sqrt(a.w));
    /// <inheritdoc cref="Sqrt(in float2)"/>
    public static colorX Sqrt(in colorX a) => new(Sqrt((float4)a.baseColor), a.profile);

    /// <summary>Each component rounded up.</summary>
    public static float2 Ceil(in float2 a) => new float2(Ceil(a.x), Ceil(a.y));
    /// <inheritdoc cref="Ceil(in float2)"/>
    public static float3 Ceil(in float3 a) => new float3(Ceil(a.x), Ceil(a.y), Ceil(a.z));
    /// <inheritdoc cref="Ceil(in float2)"/>
    public static float4 Ceil(in float4 a) => new float4(Ceil(a.x), Ceil(a.y), Ceil(a.z), Ceil(a.w));
    /// <inheritdoc cref="Ceil(in float2)"/>
    public static double2 Ceil(in double2 a) => new double2(Ceil(a.x), Ceil(a.y));
    /// <inheritdoc cref="Ceil(in float2)"/>
    public static double4 Ceil(in double4 a) => new double4(Ceil(a.x), Ceil(a.y), Ceil(a.z), Ceil(a.w));
    /// <inheritdoc cref="Ceil(in float2)"/>
    public static colorX Ceil(in colorX a) => new(Ceil((float4)a.baseColor), a.profile);

    /// <summary>Each component rounded down.</summary>
    public static float2 Floor(in float2 a) => new float2(Floor(a.x), Floor(a.y));
    /// <inheritdoc cref="Floor(in float2)"/>
    public static float3 Floor(in float3 a) => new float3(Floor(a.x), Floor(a.y), Floor(a.z));
    /// <inheritdoc cref="Floor(in float2)"/>
    public static float4 Floor(in float4 a) => new float4(Floor(a.x), Floor(a.y), Floor(a.z), Floor(a.w));
    /// <inheritdoc cref="Floor(in float2)"/>
    public static double2 Floor(in double2 a) => new double2(Floor(a.x), Floor(a.y));
    /// <inheritdoc cref="Floor(in float2)"/>
    public static double4 Floor(in double4 a) => new double4(Floor(a.x), Floor(a.y), Floor(a.z), Floor(a.w));
    /// <inheritdoc cref="Floor(in float2)"/>
    public static colorX Floor(in colorX a) => new(Floor((float4)a.baseColor), a.profile);

    /// <summary>Each component rounded to the nearest whole number (halves to even).</summary>
    public static float2 Round(in float2 a) => new float2(Round(a.x), Round(a.y));
    /// <inheritdoc cref="Round(in float2)"/>
    public static float3 Round(in float3 a) => new float3(Round(a.x), Round(a.y), Round(a.z));
    /// <inheritdoc cref="Round(in float2)"/>
    public static float4 Round(in float4 a) => new float4(Round(a.x), Round(a.y), Round(a.z), Round(a.w));
    /// <inheritdoc cref="Round(in float2)"/>
    public static double2 Round(in double2 a) => new double2(Round(a.x), Round(a.y));
    /// <inheritdoc cref="Round(in float2)"/>
    public static double4 Round(in double4 a) => new double4(Round(a.x), Round(a.y), Round(a.z), Round(a.w));
    /// <inheritdoc cref="Round(in float2)"/>
    public static colorX Round(in colorX a) => new(Round((float4)a.baseColor), a.profile);

    /// <summary>Each component limited to 0..1.</summary>
    public static float2 Clamp01(in float2 a) => new float2(Clamp01(a.x), Clamp01(a.y));
    /// <inheritdoc cref="Clamp01(in float2)"/>
    public static float3 Clamp01(in float3 a) => new float3(Clamp01(a.x), Clamp01(a.y), Clamp01(a.z));
    /// <inheritdoc cref="Clamp01(in float2)"/>
    public static float4 Clamp01(in float4 a) => new float4(Clamp01(a.x), Clamp01(a.y), Clamp01(a.z), Clamp01(a.w));
    /// <inheritdoc cref="Clamp01(in float2)"/>
    public static double2 Clamp01(in double2 a) => new double2(Clamp01(a.x), Clamp01(a.y));
    /// <inheritdoc cref="Clamp01(in float2)"/>
    public static double4 Clamp01(in double4 a) => new double4(Clamp01(a.x), Clamp01(a.y), Clamp01(a.z), Clamp01(a.w));
    /// <inheritdoc cref="Clamp01(in float2)"/>
    public static colorX Clamp01(in colorX a) => new(Clamp01((float4)a.baseColor), a.profile);

    /// <summary>The sign (-1, 0 or 1) of each component.</summary>
    public static float2 Sign(in float2 a) => new float2(Sign(a.x), Sign(a.y));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static float3 Sign(in float3 a) => new float3(Sign(a.x), Sign(a.y), Sign(a.z));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static float4 Sign(in float4 a) => new float4(Sign(a.x), Sign(a.y), Sign(a.z), Sign(a.w));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static double2 Sign(in double2 a) => new double2(Sign(a.x), Sign(a.y));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static double4 Sign(in double4 a) => new double4(Sign(a.x), Sign(a.y), Sign(a.z), Sign(a.w));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static colorX Sign(in colorX a) => new(Sign((float4)a.baseColor), a.profile);
    /// <inheritdoc cref="Sign(in float2)"/>
    public static int3 Sign(in int3 a) => new int3(Math.Sign(a.x), Math.Sign(a.y), Math.Sign(a.z));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static int4 Sign(in int4 a) => new int4(Math.Sign(a.x), Math.Sign(a.y), Math.Sign(a.z), Math.Sign(a.w));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static long3 Sign(in long3 a) => new long3((long)Math.Sign(a.x), (long)Math.Sign(a.y), (long)Math.Sign(a.z));
    /// <inheritdoc cref="Sign(in float2)"/>
    public static long4 Sign(in long4 a) => new long4((long)Math.Sign(a.x), (long)Math.Sign(a.y), (long)Math.Sign(a.z), (long)Math.Sign(a.w));

    /// <summary>The value with each NaN component replaced by the matching component of <paramref name="replacement"/>.</summary>
    public static float2 FilterNaN(in float2 a, in float2 replacement = default) => new float2(FilterNaN(a.x, replacement.x), FilterNaN(a.y, replacement.y));
    /// <inheritdoc cref="FilterNaN(in float2, in float2)"/>
    public static float3 FilterNaN(in float3 a, in float3 replacement = default) => new float3(FilterNaN(a.x, replacement.x), FilterNaN(a.y, replacement.y), FilterNaN(a.z, replacement.z));
    /// <inheritdoc cref="FilterNaN(in float2, in float2)"/>
    public static float4 FilterNaN(in float4 a, in float4 replacement = default) => new float4(FilterNaN(a.x, replacement.x), FilterNaN(a.y, replacement.y), FilterNaN(a.z, replacement.z), FilterNaN(a.w, replacement.w));
    /// <inheritdoc cref="FilterNaN(in float2, in float2)"/>
    public static double2 FilterNaN(in double2 a, in double2 replacement = default) => new double2(FilterNaN(a.x, replacement.x), FilterNaN(a.y, replacement.y));
    /// <inheritdoc cref="FilterNaN(in float2, in float2)"/>
    public static double4 FilterNaN(in double4 a, in double4 replacement = default) => new double4(FilterNaN(a.x, replacement.x), FilterNaN(a.y, replacement.y), FilterNaN(a.z, replacement.z), FilterNaN(a.w, replacement.w));
    /// <inheritdoc cref="FilterNaN(in float2, in float2)"/>
    public static colorX FilterNaN(in colorX a, in colorX replacement = default) => new(FilterNaN((float4)a.baseColor, (float4)replacement.ToProfile(a.profile)), a.profile);

    /// <summary>Each component wrapped into 0..<paramref name="length"/>, as <see cref="Repeat(in float, in float)"/>.</summary>
    public static float2 Repeat(in float2 a, in float length) => new float2(Repeat(a.x, length), Repeat(a.y, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static float4 Repeat(in float4 a, in float length) => new float4(Repeat(a.x, length), Repeat(a.y, length), Repeat(a.z, length), Repeat(a.w, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static double2 Repeat(in double2 a, in double length) => new double2(Repeat(a.x, length), Repeat(a.y, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static double3 Repeat(in double3 a, in double length) => new double3(Repeat(a.x, length), Repeat(a.y, length), Repeat(a.z, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static double4 Repeat(in double4 a, in double length) => new double4(Repeat(a.x, length), Repeat(a.y, length), Repeat(a.z, length), Repeat(a.w, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static color Repeat(in color a, in float length) => new color(Repeat(a.r, length), Repeat(a.g, length), Repeat(a.b, length), Repeat(a.a, length));
    /// <inheritdoc cref="Repeat(in float2, in float)"/>
    public static colorX Repeat(in colorX a, in float length) => new(Repeat(a.baseColor, length), a.profile);

    /// <summary>The angle of each (x, y) component pair, as <see cref="Atan2(in float, in float)"/>; a scalar applies to every component.</summary>
    public static float2 Atan2(in float2 y, in float2 x) => new float2(Atan2(y.x, x.x), Atan2(y.y, x.y));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float2 Atan2(in float2 y, in float x) => new float2(Atan2(y.x, x), Atan2(y.y, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float2 Atan2(in float y, in float2 x) => new float2(Atan2(y, x.x), Atan2(y, x.y));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float3 Atan2(in float3 y, in float3 x) => new float3(Atan2(y.x, x.x), Atan2(y.y, x.y), Atan2(y.z, x.z));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float3 Atan2(in float3 y, in float x) => new float3(Atan2(y.x, x), Atan2(y.y, x), Atan2(y.z, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float3 Atan2(in float y, in float3 x) => new float3(Atan2(y, x.x), Atan2(y, x.y), Atan2(y, x.z));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float4 Atan2(in float4 y, in float4 x) => new float4(Atan2(y.x, x.x), Atan2(y.y, x.y), Atan2(y.z, x.z), Atan2(y.w, x.w));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float4 Atan2(in float4 y, in float x) => new float4(Atan2(y.x, x), Atan2(y.y, x), Atan2(y.z, x), Atan2(y.w, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static float4 Atan2(in float y, in float4 x) => new float4(Atan2(y, x.x), Atan2(y, x.y), Atan2(y, x.z), Atan2(y, x.w));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double2 Atan2(in double2 y, in double2 x) => new double2(Atan2(y.x, x.x), Atan2(y.y, x.y));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double2 Atan2(in double2 y, in double x) => new double2(Atan2(y.x, x), Atan2(y.y, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double2 Atan2(in double y, in double2 x) => new double2(Atan2(y, x.x), Atan2(y, x.y));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double3 Atan2(in double3 y, in double3 x) => new double3(Atan2(y.x, x.x), Atan2(y.y, x.y), Atan2(y.z, x.z));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double3 Atan2(in double3 y, in double x) => new double3(Atan2(y.x, x), Atan2(y.y, x), Atan2(y.z, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double3 Atan2(in double y, in double3 x) => new double3(Atan2(y, x.x), Atan2(y, x.y), Atan2(y, x.z));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double4 Atan2(in double4 y, in double4 x) => new double4(Atan2(y.x, x.x), Atan2(y.y, x.y), Atan2(y.z, x.z), Atan2(y.w, x.w));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double4 Atan2(in double4 y, in double x) => new double4(Atan2(y.x, x), Atan2(y.y, x), Atan2(y.z, x), Atan2(y.w, x));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static double4 Atan2(in double y, in double4 x) => new double4(Atan2(y, x.x), Atan2(y, x.y), Atan2(y, x.z), Atan2(y, x.w));
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static colorX Atan2(in colorX y, in colorX x) => new(Atan2((float4)y.baseColor, (float4)x.ToProfile(y.profile)), y.profile);
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static colorX Atan2(in colorX y, in float x) => new(Atan2((float4)y.baseColor, x), y.profile);
    /// <inheritdoc cref="Atan2(in float2, in float2)"/>
    public static colorX Atan2(in float y, in colorX x) => new(Atan2(y, (float4)x.baseColor), x.profile);

    /// <summary>Each component raised to the matching power; a scalar applies to every component.</summary>
    public static float2 Pow(in float2 a, in float2 power) => new float2(Pow(a.x, power.x), Pow(a.y, power.y));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float2 Pow(in float2 a, in float power) => new float2(Pow(a.x, power), Pow(a.y, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float2 Pow(in float a, in float2 power) => new float2(Pow(a, power.x), Pow(a, power.y));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float3 Pow(in float3 a, in float3 power) => new float3(Pow(a.x, power.x), Pow(a.y, power.y), Pow(a.z, power.z));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float3 Pow(in float3 a, in float power) => new float3(Pow(a.x, power), Pow(a.y, power), Pow(a.z, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float3 Pow(in float a, in float3 power) => new float3(Pow(a, power.x), Pow(a, power.y), Pow(a, power.z));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float4 Pow(in float4 a, in float4 power) => new float4(Pow(a.x, power.x), Pow(a.y, power.y), Pow(a.z, power.z), Pow(a.w, power.w));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float4 Pow(in float4 a, in float power) => new float4(Pow(a.x, power), Pow(a.y, power), Pow(a.z, power), Pow(a.w, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static float4 Pow(in float a, in float4 power) => new float4(Pow(a, power.x), Pow(a, power.y), Pow(a, power.z), Pow(a, power.w));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double2 Pow(in double2 a, in double2 power) => new double2(Pow(a.x, power.x), Pow(a.y, power.y));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double2 Pow(in double2 a, in double power) => new double2(Pow(a.x, power), Pow(a.y, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double2 Pow(in double a, in double2 power) => new double2(Pow(a, power.x), Pow(a, power.y));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double3 Pow(in double3 a, in double3 power) => new double3(Pow(a.x, power.x), Pow(a.y, power.y), Pow(a.z, power.z));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double3 Pow(in double3 a, in double power) => new double3(Pow(a.x, power), Pow(a.y, power), Pow(a.z, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double3 Pow(in double a, in double3 power) => new double3(Pow(a, power.x), Pow(a, power.y), Pow(a, power.z));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double4 Pow(in double4 a, in double4 power) => new double4(Pow(a.x, power.x), Pow(a.y, power.y), Pow(a.z, power.z), Pow(a.w, power.w));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double4 Pow(in double4 a, in double power) => new double4(Pow(a.x, power), Pow(a.y, power), Pow(a.z, power), Pow(a.w, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static double4 Pow(in double a, in double4 power) => new double4(Pow(a, power.x), Pow(a, power.y), Pow(a, power.z), Pow(a, power.w));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static color Pow(in color a, in float power) => new color(Pow(a.r, power), Pow(a.g, power), Pow(a.b, power), Pow(a.a, power));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static color Pow(in float a, in color power) => new color(Pow(a, power.r), Pow(a, power.g), Pow(a, power.b), Pow(a, power.a));
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static colorX Pow(in colorX a, in colorX power) => new(Pow((float4)a.baseColor, (float4)power.ToProfile(a.profile)), a.profile);
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static colorX Pow(in colorX a, in float power) => new(Pow((float4)a.baseColor, power), a.profile);
    /// <inheritdoc cref="Pow(in float2, in float2)"/>
    public static colorX Pow(in float a, in colorX power) => new(Pow(a, (float4)power.baseColor), power.profile);

    /// <summary>The logarithm of each component in the matching base; a scalar applies to every component.</summary>
    public static float2 Log(in float2 a, in float2 newBase) => new float2(Log(a.x, newBase.x), Log(a.y, newBase.y));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float2 Log(in float2 a, in float newBase) => new float2(Log(a.x, newBase), Log(a.y, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float2 Log(in float a, in float2 newBase) => new float2(Log(a, newBase.x), Log(a, newBase.y));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float3 Log(in float3 a, in float3 newBase) => new float3(Log(a.x, newBase.x), Log(a.y, newBase.y), Log(a.z, newBase.z));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float3 Log(in float3 a, in float newBase) => new float3(Log(a.x, newBase), Log(a.y, newBase), Log(a.z, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float3 Log(in float a, in float3 newBase) => new float3(Log(a, newBase.x), Log(a, newBase.y), Log(a, newBase.z));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float4 Log(in float4 a, in float4 newBase) => new float4(Log(a.x, newBase.x), Log(a.y, newBase.y), Log(a.z, newBase.z), Log(a.w, newBase.w));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float4 Log(in float4 a, in float newBase) => new float4(Log(a.x, newBase), Log(a.y, newBase), Log(a.z, newBase), Log(a.w, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static float4 Log(in float a, in float4 newBase) => new float4(Log(a, newBase.x), Log(a, newBase.y), Log(a, newBase.z), Log(a, newBase.w));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double2 Log(in double2 a, in double2 newBase) => new double2(Log(a.x, newBase.x), Log(a.y, newBase.y));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double2 Log(in double2 a, in double newBase) => new double2(Log(a.x, newBase), Log(a.y, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double2 Log(in double a, in double2 newBase) => new double2(Log(a, newBase.x), Log(a, newBase.y));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double3 Log(in double3 a, in double3 newBase) => new double3(Log(a.x, newBase.x), Log(a.y, newBase.y), Log(a.z, newBase.z));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double3 Log(in double3 a, in double newBase) => new double3(Log(a.x, newBase), Log(a.y, newBase), Log(a.z, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double3 Log(in double a, in double3 newBase) => new double3(Log(a, newBase.x), Log(a, newBase.y), Log(a, newBase.z));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double4 Log(in double4 a, in double4 newBase) => new double4(Log(a.x, newBase.x), Log(a.y, newBase.y), Log(a.z, newBase.z), Log(a.w, newBase.w));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double4 Log(in double4 a, in double newBase) => new double4(Log(a.x, newBase), Log(a.y, newBase), Log(a.z, newBase), Log(a.w, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static double4 Log(in double a, in double4 newBase) => new double4(Log(a, newBase.x), Log(a, newBase.y), Log(a, newBase.z), Log(a, newBase.w));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static color Log(in color a, in color newBase) => new color(Log(a.r, newBase.r), Log(a.g, newBase.g), Log(a.b, newBase.b), Log(a.a, newBase.a));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static color Log(in color a, in float newBase) => new color(Log(a.r, newBase), Log(a.g, newBase), Log(a.b, newBase), Log(a.a, newBase));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static color Log(in float a, in color newBase) => new color(Log(a, newBase.r), Log(a, newBase.g), Log(a, newBase.b), Log(a, newBase.a));
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static colorX Log(in colorX a, in colorX newBase) => new(Log((float4)a.baseColor, (float4)newBase.ToProfile(a.profile)), a.profile);
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static colorX Log(in colorX a, in float newBase) => new(Log((float4)a.baseColor, newBase), a.profile);
    /// <inheritdoc cref="Log(in float2, in float2)"/>
    public static colorX Log(in float a, in colorX newBase) => new(Log(a, (float4)newBase.baseColor), newBase.profile);

    /// <summary>Each component bounced between 0 and the matching length, as <see cref="PingPongSafe(in float, in float)"/>; a scalar applies to every component.</summary>
    public static float2 PingPongSafe(in float2 value, in float2 length) => new float2(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float2 PingPongSafe(in float2 value, in float length) => new float2(PingPongSafe(value.x, length), PingPongSafe(value.y, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float2 PingPongSafe(in float value, in float2 length) => new float2(PingPongSafe(value, length.x), PingPongSafe(value, length.y));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float3 PingPongSafe(in float3 value, in float3 length) => new float3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float3 PingPongSafe(in float3 value, in float length) => new float3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float3 PingPongSafe(in float value, in float3 length) => new float3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float4 PingPongSafe(in float4 value, in float4 length) => new float4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float4 PingPongSafe(in float4 value, in float length) => new float4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static float4 PingPongSafe(in float value, in float4 length) => new float4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double2 PingPongSafe(in double2 value, in double2 length) => new double2(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double2 PingPongSafe(in double2 value, in double length) => new double2(PingPongSafe(value.x, length), PingPongSafe(value.y, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double2 PingPongSafe(in double value, in double2 length) => new double2(PingPongSafe(value, length.x), PingPongSafe(value, length.y));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double3 PingPongSafe(in double3 value, in double3 length) => new double3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double3 PingPongSafe(in double3 value, in double length) => new double3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double3 PingPongSafe(in double value, in double3 length) => new double3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double4 PingPongSafe(in double4 value, in double4 length) => new double4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double4 PingPongSafe(in double4 value, in double length) => new double4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static double4 PingPongSafe(in double value, in double4 length) => new double4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static color PingPongSafe(in color value, in color length) => new color(PingPongSafe(value.r, length.r), PingPongSafe(value.g, length.g), PingPongSafe(value.b, length.b), PingPongSafe(value.a, length.a));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static color PingPongSafe(in color value, in float length) => new color(PingPongSafe(value.r, length), PingPongSafe(value.g, length), PingPongSafe(value.b, length), PingPongSafe(value.a, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static color PingPongSafe(in float value, in color length) => new color(PingPongSafe(value, length.r), PingPongSafe(value, length.g), PingPongSafe(value, length.b), PingPongSafe(value, length.a));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int3 PingPongSafe(in int3 value, in int3 length) => new int3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int3 PingPongSafe(in int3 value, in int length) => new int3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int3 PingPongSafe(in int value, in int3 length) => new int3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int4 PingPongSafe(in int4 value, in int4 length) => new int4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int4 PingPongSafe(in int4 value, in int length) => new int4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static int4 PingPongSafe(in int value, in int4 length) => new int4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long3 PingPongSafe(in long3 value, in long3 length) => new long3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long3 PingPongSafe(in long3 value, in long length) => new long3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long3 PingPongSafe(in long value, in long3 length) => new long3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long4 PingPongSafe(in long4 value, in long4 length) => new long4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long4 PingPongSafe(in long4 value, in long length) => new long4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static long4 PingPongSafe(in long value, in long4 length) => new long4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint3 PingPongSafe(in uint3 value, in uint3 length) => new uint3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint3 PingPongSafe(in uint3 value, in uint length) => new uint3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint3 PingPongSafe(in uint value, in uint3 length) => new uint3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint4 PingPongSafe(in uint4 value, in uint4 length) => new uint4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint4 PingPongSafe(in uint4 value, in uint length) => new uint4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static uint4 PingPongSafe(in uint value, in uint4 length) => new uint4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong3 PingPongSafe(in ulong3 value, in ulong3 length) => new ulong3(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong3 PingPongSafe(in ulong3 value, in ulong length) => new ulong3(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong3 PingPongSafe(in ulong value, in ulong3 length) => new ulong3(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong4 PingPongSafe(in ulong4 value, in ulong4 length) => new ulong4(PingPongSafe(value.x, length.x), PingPongSafe(value.y, length.y), PingPongSafe(value.z, length.z), PingPongSafe(value.w, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong4 PingPongSafe(in ulong4 value, in ulong length) => new ulong4(PingPongSafe(value.x, length), PingPongSafe(value.y, length), PingPongSafe(value.z, length), PingPongSafe(value.w, length));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static ulong4 PingPongSafe(in ulong value, in ulong4 length) => new ulong4(PingPongSafe(value, length.x), PingPongSafe(value, length.y), PingPongSafe(value, length.z), PingPongSafe(value, length.w));
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static colorX PingPongSafe(in colorX value, in colorX length) => new(PingPongSafe((float4)value.baseColor, (float4)length.ToProfile(value.profile)), value.profile);
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static colorX PingPongSafe(in colorX value, in float length) => new(PingPongSafe((float4)value.baseColor, length), value.profile);
    /// <inheritdoc cref="PingPongSafe(in float2, in float2)"/>
    public static colorX PingPongSafe(in float value, in colorX length) => new(PingPongSafe(value, (float4)length.baseColor), length.profile);

    /// <summary>The component-wise mean of two values.</summary>
    public static float2 Average(in float2 a, in float2 b) => new float2(Average(a.x, b.x), Average(a.y, b.y));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static float4 Average(in float4 a, in float4 b) => new float4(Average(a.x, b.x), Average(a.y, b.y), Average(a.z, b.z), Average(a.w, b.w));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static double2 Average(in double2 a, in double2 b) => new double2(Average(a.x, b.x), Average(a.y, b.y));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static double3 Average(in double3 a, in double3 b) => new double3(Average(a.x, b.x), Average(a.y, b.y), Average(a.z, b.z));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static double4 Average(in double4 a, in double4 b) => new double4(Average(a.x, b.x), Average(a.y, b.y), Average(a.z, b.z), Average(a.w, b.w));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static color Average(in color a, in color b) => new color(Average(a.r, b.r), Average(a.g, b.g), Average(a.b, b.b), Average(a.a, b.a));
    /// <inheritdoc cref="Average(in float2, in float2)"/>
    public static colorX Average(in colorX a, in colorX b) => new(Average(a.baseColor, b.ToProfile(a.profile)), a.profile);

    /// <summary>Whether every component lies between the matching components of <paramref name="min"/> and <paramref name="max"/>, ends included.</summary>
    public static bool IsBetween(in float2 value, in float2 min, in float2 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in float3 value, in float3 min, in float3 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y) && IsBetween(value.z, min.z, max.z);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in float4 value, in float4 min, in float4 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y) && IsBetween(value.z, min.z, max.z) && IsBetween(value.w, min.w, max.w);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in double2 value, in double2 min, in double2 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in double3 value, in double3 min, in double3 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y) && IsBetween(value.z, min.z, max.z);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in double4 value, in double4 min, in double4 max) =>
        IsBetween(value.x, min.x, max.x) && IsBetween(value.y, min.y, max.y) && IsBetween(value.z, min.z, max.z) && IsBetween(value.w, min.w, max.w);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in color value, in color min, in color max) =>
        IsBetween(value.r, min.r, max.r) && IsBetween(value.g, min.g, max.g) && IsBetween(value.b, min.b, max.b) && IsBetween(value.a, min.a, max.a);
    /// <inheritdoc cref="IsBetween(in float2, in float2, in float2)"/>
    public static bool IsBetween(in colorX value, in colorX min, in colorX max) =>
        IsBetween(value.baseColor, min.ToProfile(value.profile), max.ToProfile(value.profile));

    /// <summary><see cref="InverseLerp(in float, in float, in float)"/> for each component.</summary>
    public static float2 InverseLerp(in float2 from, in float2 to, in float2 value) =>
        new float2(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static float3 InverseLerp(in float3 from, in float3 to, in float3 value) =>
        new float3(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y), InverseLerp(from.z, to.z, value.z));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static float4 InverseLerp(in float4 from, in float4 to, in float4 value) =>
        new float4(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y), InverseLerp(from.z, to.z, value.z), InverseLerp(from.w, to.w, value.w));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static double2 InverseLerp(in double2 from, in double2 to, in double2 value) =>
        new double2(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static double3 InverseLerp(in double3 from, in double3 to, in double3 value) =>
        new double3(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y), InverseLerp(from.z, to.z, value.z));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static double4 InverseLerp(in double4 from, in double4 to, in double4 value) =>
        new double4(InverseLerp(from.x, to.x, value.x), InverseLerp(from.y, to.y, value.y), InverseLerp(from.z, to.z, value.z), InverseLerp(from.w, to.w, value.w));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static color InverseLerp(in color from, in color to, in color value) =>
        new color(InverseLerp(from.r, to.r, value.r), InverseLerp(from.g, to.g, value.g), InverseLerp(from.b, to.b, value.b), InverseLerp(from.a, to.a, value.a));
    /// <inheritdoc cref="InverseLerp(in float2, in float2, in float2)"/>
    public static colorX InverseLerp(in colorX from, in colorX to, in colorX value) =>
        new(InverseLerp(from.baseColor, to.ToProfile(from.profile), value.ToProfile(from.profile)), from.profile);

    /// <summary>Each component rounded up to an int, as <see cref="CeilToInt(in float)"/>.</summary>
    public static int2 CeilToInt(in float2 a) => new(CeilToInt(a.x), CeilToInt(a.y));
    /// <inheritdoc cref="CeilToInt(in float2)"/>
    public static int3 CeilToInt(in float3 a) => new(CeilToInt(a.x), CeilToInt(a.y), CeilToInt(a.z));
    /// <inheritdoc cref="CeilToInt(in float2)"/>
    public static int4 CeilToInt(in float4 a) => new(CeilToInt(a.x), CeilToInt(a.y), CeilToInt(a.z), CeilToInt(a.w));
    /// <inheritdoc cref="CeilToInt(in float2)"/>
    public static int2 CeilToInt(in double2 a) => new(CeilToInt(a.x), CeilToInt(a.y));
    /// <inheritdoc cref="CeilToInt(in float2)"/>
    public static int3 CeilToInt(in double3 a) => new(CeilToInt(a.x), CeilToInt(a.y), CeilToInt(a.z));
    /// <inheritdoc cref="CeilToInt(in float2)"/>
    public static int4 CeilToInt(in double4 a) => new(CeilToInt(a.x), CeilToInt(a.y), CeilToInt(a.z), CeilToInt(a.w));

    /// <summary>Each component rounded down to an int, as <see cref="FloorToInt(in float)"/>.</summary>
    public static int2 FloorToInt(in float2 a) => new(FloorToInt(a.x), FloorToInt(a.y));
    /// <inheritdoc cref="FloorToInt(in float2)"/>
    public static int3 FloorToInt(in float3 a) => new(FloorToInt(a.x), FloorToInt(a.y), FloorToInt(a.z));
    /// <inheritdoc cref="FloorToInt(in float2)"/>
    public static int4 FloorToInt(in float4 a) => new(FloorToInt(a.x), FloorToInt(a.y), FloorToInt(a.z), FloorToInt(a.w));
    /// <inheritdoc cref="FloorToInt(in float2)"/>
    public static int2 FloorToInt(in double2 a) => new(FloorToInt(a.x), FloorToInt(a.y));
    /// <inheritdoc cref="FloorToInt(in float2)"/>
    public static int3 FloorToInt(in double3 a) => new(FloorToInt(a.x), FloorToInt(a.y), FloorToInt(a.z));
    /// <inheritdoc cref="FloorToInt(in float2)"/>
    public static int4 FloorToInt(in double4 a) => new(FloorToInt(a.x), FloorToInt(a.y), FloorToInt(a.z), FloorToInt(a.w));

    /// <summary>Each component rounded to the nearest int, as <see cref="RoundToInt(in float)"/>.</summary>
    public static int2 RoundToInt(in float2 a) => new(RoundToInt(a.x), RoundToInt(a.y));
    /// <inheritdoc cref="RoundToInt(in float2)"/>
    public static int3 RoundToInt(in float3 a) => new(RoundToInt(a.x), RoundToInt(a.y), RoundToInt(a.z));
    /// <inheritdoc cref="RoundToInt(in float2)"/>
    public static int4 RoundToInt(in float4 a) => new(RoundToInt(a.x), RoundToInt(a.y), RoundToInt(a.z), RoundToInt(a.w));
    /// <inheritdoc cref="RoundToInt(in float2)"/>
    public static int2 RoundToInt(in double2 a) => new(RoundToInt(a.x), RoundToInt(a.y));
    /// <inheritdoc cref="RoundToInt(in float2)"/>
    public static int3 RoundToInt(in double3 a) => new(RoundToInt(a.x), RoundToInt(a.y), RoundToInt(a.z));
    /// <inheritdoc cref="RoundToInt(in float2)"/>
    public static int4 RoundToInt(in double4 a) => new(RoundToInt(a.x), RoundToInt(a.y), RoundToInt(a.z), RoundToInt(a.w));

    /// <summary>Each component converted as by <see cref="LegacyCeilToInt(in float)"/>.</summary>
    public static int2 LegacyCeilToInt(in float2 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y));
    /// <inheritdoc cref="LegacyCeilToInt(in float2)"/>
    public static int3 LegacyCeilToInt(in float3 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y), LegacyCeilToInt(a.z));
    /// <inheritdoc cref="LegacyCeilToInt(in float2)"/>
    public static int4 LegacyCeilToInt(in float4 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y), LegacyCeilToInt(a.z), LegacyCeilToInt(a.w));
    /// <inheritdoc cref="LegacyCeilToInt(in float2)"/>
    public static int2 LegacyCeilToInt(in double2 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y));
    /// <inheritdoc cref="LegacyCeilToInt(in float2)"/>
    public static int3 LegacyCeilToInt(in double3 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y), LegacyCeilToInt(a.z));
    /// <inheritdoc cref="LegacyCeilToInt(in float2)"/>
    public static int4 LegacyCeilToInt(in double4 a) => new(LegacyCeilToInt(a.x), LegacyCeilToInt(a.y), LegacyCeilToInt(a.z), LegacyCeilToInt(a.w));

    /// <summary>Each component converted as by <see cref="LegacyFloorToInt(in float)"/>.</summary>
    public static int2 LegacyFloorToInt(in float2 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y));
    /// <inheritdoc cref="LegacyFloorToInt(in float2)"/>
    public static int3 LegacyFloorToInt(in float3 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y), LegacyFloorToInt(a.z));
    /// <inheritdoc cref="LegacyFloorToInt(in float2)"/>
    public static int4 LegacyFloorToInt(in float4 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y), LegacyFloorToInt(a.z), LegacyFloorToInt(a.w));
    /// <inheritdoc cref="LegacyFloorToInt(in float2)"/>
    public static int2 LegacyFloorToInt(in double2 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y));
    /// <inheritdoc cref="LegacyFloorToInt(in float2)"/>
    public static int3 LegacyFloorToInt(in double3 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y), LegacyFloorToInt(a.z));
    /// <inheritdoc cref="LegacyFloorToInt(in float2)"/>
    public static int4 LegacyFloorToInt(in double4 a) => new(LegacyFloorToInt(a.x), LegacyFloorToInt(a.y), LegacyFloorToInt(a.z), LegacyFloorToInt(a.w));

    /// <summary>Each component converted as by <see cref="LegacyRoundToInt(in float)"/>.</summary>
    public static int2 LegacyRoundToInt(in float2 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y));
    /// <inheritdoc cref="LegacyRoundToInt(in float2)"/>
    public static int3 LegacyRoundToInt(in float3 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y), LegacyRoundToInt(a.z));
    /// <inheritdoc cref="LegacyRoundToInt(in float2)"/>
    public static int4 LegacyRoundToInt(in float4 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y), LegacyRoundToInt(a.z), LegacyRoundToInt(a.w));
    /// <inheritdoc cref="LegacyRoundToInt(in float2)"/>
    public static int2 LegacyRoundToInt(in double2 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y));
    /// <inheritdoc cref="LegacyRoundToInt(in float2)"/>
    public static int3 LegacyRoundToInt(in double3 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y), LegacyRoundToInt(a.z));
    /// <inheritdoc cref="LegacyRoundToInt(in float2)"/>
    public static int4 LegacyRoundToInt(in double4 a) => new(LegacyRoundToInt(a.x), LegacyRoundToInt(a.y), LegacyRoundToInt(a.z), LegacyRoundToInt(a.w));

    /// <summary>Each component converted as by <see cref="LegacyCastToInt(in float)"/>.</summary>
    public static int2 LegacyCastToInt(in float2 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y));
    /// <inheritdoc cref="LegacyCastToInt(in float2)"/>
    public static int3 LegacyCastToInt(in float3 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y), LegacyCastToInt(a.z));
    /// <inheritdoc cref="LegacyCastToInt(in float2)"/>
    public static int4 LegacyCastToInt(in float4 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y), LegacyCastToInt(a.z), LegacyCastToInt(a.w));
    /// <inheritdoc cref="LegacyCastToInt(in float2)"/>
    public static int2 LegacyCastToInt(in double2 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y));
    /// <inheritdoc cref="LegacyCastToInt(in float2)"/>
    public static int3 LegacyCastToInt(in double3 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y), LegacyCastToInt(a.z));
    /// <inheritdoc cref="LegacyCastToInt(in float2)"/>
    public static int4 LegacyCastToInt(in double4 a) => new(LegacyCastToInt(a.x), LegacyCastToInt(a.y), LegacyCastToInt(a.z), LegacyCastToInt(a.w));

    /// <summary>The dot product.</summary>
    public static float Dot(in float2 a, in float2 b) => a.x * b.x + a.y * b.y;
    /// <inheritdoc cref="Dot(in float2, in float2)"/>
    public static float Dot(in float3 a, in float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    /// <inheritdoc cref="Dot(in float2, in float2)"/>
    public static float Dot(in float4 a, in float4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
    /// <inheritdoc cref="Dot(in float2, in float2)"/>
    public static double Dot(in double2 a, in double2 b) => a.x * b.x + a.y * b.y;
    /// <inheritdoc cref="Dot(in float2, in float2)"/>
    public static double Dot(in double3 a, in double3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    /// <inheritdoc cref="Dot(in float2, in float2)"/>
    public static double Dot(in double4 a, in double4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

    /// <summary>The angle between two vectors in degrees, 0..180; 0 when either has no length.</summary>
    public static float Angle(in float2 a, in float2 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static float Angle(in float3 a, in float3 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static float Angle(in float4 a, in float4 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static double Angle(in double2 a, in double2 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static double Angle(in double3 a, in double3 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static double Angle(in double4 a, in double4 b) => AngleBetween(Dot(a, b), a.Magnitude * b.Magnitude);
    /// <inheritdoc cref="Angle(in float2, in float2)"/>
    public static float Angle(in long4 a, in long4 b) => (float)AngleBetween((double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w, (double)a.Magnitude * b.Magnitude);

    static float AngleBetween(float dot, float lengths) => lengths > 0f ? MathF.Acos(Math.Clamp(dot / lengths, -1f, 1f)) * Rad2Deg : 0f;
    static double AngleBetween(double dot, double lengths) => lengths > 0.0 ? Math.Acos(Math.Clamp(dot / lengths, -1.0, 1.0)) * (180.0 / Math.PI) : 0.0;

    /// <summary>The distance between two points.</summary>
    public static float Distance(in float2 a, in float2 b) => (a - b).Magnitude;
    /// <inheritdoc cref="Distance(in float2, in float2)"/>
    public static float Distance(in float3 a, in float3 b) => (a - b).Magnitude;
    /// <inheritdoc cref="Distance(in float2, in float2)"/>
    public static float Distance(in float4 a, in float4 b) => (a - b).Magnitude;
    /// <inheritdoc cref="Distance(in float2, in float2)"/>
    public static double Distance(in double2 a, in double2 b) => (a - b).Magnitude;
    /// <inheritdoc cref="Distance(in float2, in float2)"/>
    public static double Distance(in double3 a, in double3 b) => (a - b).Magnitude;
    /// <inheritdoc cref="Distance(in float2, in float2)"/>
    public static double Distance(in double4 a, in double4 b) => (a - b).Magnitude;

    /// <summary>The projection of <paramref name="a"/> onto the line of <paramref name="onto"/>; zero when <paramref name="onto"/> has no length.</summary>
    public static float2 Project(in float2 a, in float2 onto)
    {
        float lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0f ? onto * (Dot(a, onto) / lengthSquared) : default;
    }
    /// <inheritdoc cref="Project(in float2, in float2)"/>
    public static float3 Project(in float3 a, in float3 onto)
    {
        float lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0f ? onto * (Dot(a, onto) / lengthSquared) : default;
    }
    /// <inheritdoc cref="Project(in float2, in float2)"/>
    public static float4 Project(in float4 a, in float4 onto)
    {
        float lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0f ? onto * (Dot(a, onto) / lengthSquared) : default;
    }
    /// <inheritdoc cref="Project(in float2, in float2)"/>
    public static double2 Project(in double2 a, in double2 onto)
    {
        double lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0.0 ? onto * (Dot(a, onto) / lengthSquared) : default;
    }
    /// <inheritdoc cref="Project(in float2, in float2)"/>
    public static double3 Project(in double3 a, in double3 onto)
    {
        double lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0.0 ? onto * (Dot(a, onto) / lengthSquared) : default;
    }
    /// <inheritdoc cref="Project(in float2, in float2)"/>
    public static double4 Project(in double4 a, in double4 onto)
    {
        double lengthSquared = onto.SqrMagnitude;
        return lengthSquared > 0.0 ? onto * (Dot(a, onto) / lengthSquared) : default;
    }

    /// <summary>The cross product, at right angles to both (right-handed: x × y = z).</summary>
    public static float3 Cross(in float3 a, in float3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    /// <inheritdoc cref="Cross(in float3, in float3)"/>
    public static double3 Cross(in double3 a, in double3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    /// <summary><paramref name="direction"/> mirrored off a surface with the normal <paramref name="normal"/> (normalized here).</summary>
    public static float3 ReflectVector(in float3 direction, in float3 normal)
    {
        float3 n = normal.Normalized;
        return direction - n * (2 * Dot(direction, n));
    }
    /// <inheritdoc cref="ReflectVector(in float3, in float3)"/>
    public static double3 ReflectVector(in double3 direction, in double3 normal)
    {
        double3 n = normal.Normalized;
        return direction - n * (2 * Dot(direction, n));
    }

    /// <summary>The signed angle in degrees that turns the direction of <paramref name="from"/> into that of <paramref name="to"/>, in -180..180; counterclockwise is positive.</summary>
    public static float DeltaAngle(in float2 from, in float2 to) => DeltaAngleRad(from, to) * Rad2Deg;
    /// <inheritdoc cref="DeltaAngle(in float2, in float2)"/>
    public static double DeltaAngle(in double2 from, in double2 to) => DeltaAngleRad(from, to) * (180.0 / Math.PI);

    /// <summary>The signed angle in radians (-π..π) that turns the direction of <paramref name="from"/> into that of <paramref name="to"/>; counterclockwise is positive.</summary>
    public static float DeltaAngleRad(in float2 from, in float2 to) => MathF.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y);
    /// <inheritdoc cref="DeltaAngleRad(in float2, in float2)"/>
    public static double DeltaAngleRad(in double2 from, in double2 to) => Math.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y);

    /// <summary>Whether every component (or matrix element) differs from the matching one by at most <paramref name="epsilon"/>.</summary>
    public static bool Approximately(in float2 a, in float2 b, in float epsilon = 1e-6f) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in float3 a, in float3 b, in float epsilon = 1e-6f) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in float4 a, in float4 b, in float epsilon = 1e-6f) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in double2 a, in double2 b, in double epsilon = 1e-9) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in double3 a, in double3 b, in double epsilon = 1e-9) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in double4 a, in double4 b, in double epsilon = 1e-9) =>
        Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in float2x2 a, in float2x2 b, in float epsilon = 1e-6f) =>
        Approximately(a.Row0, b.Row0, epsilon) && Approximately(a.Row1, b.Row1, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in float3x3 a, in float3x3 b, in float epsilon = 1e-6f) =>
        Approximately(a.Row0, b.Row0, epsilon) && Approximately(a.Row1, b.Row1, epsilon) && Approximately(a.Row2, b.Row2, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in float4x4 a, in float4x4 b, in float epsilon = 1e-6f) =>
        Approximately(a.Row0, b.Row0, epsilon) && Approximately(a.Row1, b.Row1, epsilon) && Approximately(a.Row2, b.Row2, epsilon) && Approximately(a.Row3, b.Row3, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in double2x2 a, in double2x2 b, in double epsilon = 1e-9) =>
        Approximately(a.Row0, b.Row0, epsilon) && Approximately(a.Row1, b.Row1, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in double4x4 a, in double4x4 b, in double epsilon = 1e-9) =>
        Approximately(a.Row0, b.Row0, epsilon) && Approximately(a.Row1, b.Row1, epsilon) && Approximately(a.Row2, b.Row2, epsilon) && Approximately(a.Row3, b.Row3, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in floatQ a, in floatQ b, in float epsilon = 1e-6f) =>
        Approximately((float4)a, (float4)b, epsilon) || Approximately((float4)a, -(float4)b, epsilon);
    /// <inheritdoc cref="Approximately(in float2, in float2, in float)"/>
    public static bool Approximately(in doubleQ a, in doubleQ b, in double epsilon = 1e-9) =>
        Approximately((double4)a, (double4)b, epsilon) || Approximately((double4)a, -(double4)b, epsilon);
}
