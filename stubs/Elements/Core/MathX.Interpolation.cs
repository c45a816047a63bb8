// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Interpolation between vectors and colors. The tangent forms take the scalar type of the value
    // (double for double vectors) as t.

    /// <summary>Interpolation that eases in and out along half a cosine wave: t is mapped to (1 - cos(πt)) / 2.</summary>
    public static float2 CosineLerp(in float2 a, in float2 b, in float t) => a + (b - a) * ((1f - MathF.Cos(t * MathF.PI)) * 0.5f);
    /// <inheritdoc cref="CosineLerp(in float2, in float2, in float)"/>
    public static float3 CosineLerp(in float3 a, in float3 b, in float t) => a + (b - a) * ((1f - MathF.Cos(t * MathF.PI)) * 0.5f);
    /// <inheritdoc cref="CosineLerp(in float2, in float2, in float)"/>
    public static float4 CosineLerp(in float4 a, in float4 b, in float t) => a + (b - a) * ((1f - MathF.Cos(t * MathF.PI)) * 0.5f);
    /// <inheritdoc cref="CosineLerp(in float2, in float2, in float)"/>
    public static double2 CosineLerp(in double2 a, in double2 b, in double t) => a + (b - a) * ((1.0 - Math.Cos(t * Math.PI)) * 0.5);
    /// <inheritdoc cref="CosineLerp(in float2, in float2, in float)"/>
    public static double3 CosineLerp(in double3 a, in double3 b, in double t) => a + (b - a) * ((1.0 - Math.Cos(t * Math.PI)) * 0.5);
    /// <inheritdoc cref="CosineLerp(in float2, in float2, in float)"/>
    public static double4 CosineLerp(in double4 a, in double4 b, in double t) => a + (b - a) * ((1.0 - Math.Cos(t * Math.PI)) * 0.5);

    /// <summary>Cubic Hermite interpolation: the curve from <paramref name="a"/> to <paramref name="b"/> whose derivative is <paramref name="tangentA"/> at t = 0 and <paramref name="tangentB"/> at t = 1.</summary>
    public static float CubicLerp(in float a, in float tangentA, in float b, in float tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static double CubicLerp(in double a, in double tangentA, in double b, in double tangentB, in double t)
    {
        double t2 = t * t;
        double t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static float2 CubicLerp(in float2 a, in float2 tangentA, in float2 b, in float2 tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static float3 CubicLerp(in float3 a, in float3 tangentA, in float3 b, in float3 tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static float4 CubicLerp(in float4 a, in float4 tangentA, in float4 b, in float4 tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static double2 CubicLerp(in double2 a, in double2 tangentA, in double2 b, in double2 tangentB, in double t)
    {
        double t2 = t * t;
        double t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static double3 CubicLerp(in double3 a, in double3 tangentA, in double3 b, in double3 tangentB, in double t)
    {
        double t2 = t * t;
        double t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static double4 CubicLerp(in double4 a, in double4 tangentA, in double4 b, in double4 tangentB, in double t)
    {
        double t2 = t * t;
        double t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static color CubicLerp(in color a, in color tangentA, in color b, in color tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }
    /// <inheritdoc cref="CubicLerp(in float, in float, in float, in float, in float)"/>
    public static colorX CubicLerp(in colorX a, in colorX tangentA, in colorX b, in colorX tangentB, in float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;
        return a * (2 * t3 - 3 * t2 + 1) + tangentA * (t3 - 2 * t2 + t) + b * (3 * t2 - 2 * t3) + tangentB * (t3 - t2);
    }

    /// <summary>The cubic Bézier curve from <paramref name="start"/> to <paramref name="end"/>, with the tangents as handle offsets: the inner control points are start + startTangent and end - endTangent.</summary>
    public static float BezierCurve(in float start, in float end, in float startTangent, in float endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static double BezierCurve(in double start, in double end, in double startTangent, in double endTangent, in double t)
    {
        double u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static float2 BezierCurve(in float2 start, in float2 end, in float2 startTangent, in float2 endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static float3 BezierCurve(in float3 start, in float3 end, in float3 startTangent, in float3 endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static float4 BezierCurve(in float4 start, in float4 end, in float4 startTangent, in float4 endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static double2 BezierCurve(in double2 start, in double2 end, in double2 startTangent, in double2 endTangent, in double t)
    {
        double u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static double3 BezierCurve(in double3 start, in double3 end, in double3 startTangent, in double3 endTangent, in double t)
    {
        double u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static double4 BezierCurve(in double4 start, in double4 end, in double4 startTangent, in double4 endTangent, in double t)
    {
        double u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static color BezierCurve(in color start, in color end, in color startTangent, in color endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }
    /// <inheritdoc cref="BezierCurve(in float, in float, in float, in float, in float)"/>
    public static colorX BezierCurve(in colorX start, in colorX end, in colorX startTangent, in colorX endTangent, in float t)
    {
        float u = 1 - t;
        return start * (u * u * u) + (start + startTangent) * (3 * u * u * t) + (end - endTangent) * (3 * u * t * t) + end * (t * t * t);
    }

    /// <summary>The derivative (direction and speed) at <paramref name="t"/> of the curve that <c>BezierCurve</c> draws with the same arguments.</summary>
    public static float BezierTangent(in float start, in float end, in float startTangent, in float endTangent, in float t)
    {
        float u = 1 - t;
        float middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static double BezierTangent(in double start, in double end, in double startTangent, in double endTangent, in double t)
    {
        double u = 1 - t;
        double middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static float2 BezierTangent(in float2 start, in float2 end, in float2 startTangent, in float2 endTangent, in float t)
    {
        float u = 1 - t;
        float2 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static float3 BezierTangent(in float3 start, in float3 end, in float3 startTangent, in float3 endTangent, in float t)
    {
        float u = 1 - t;
        float3 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static float4 BezierTangent(in float4 start, in float4 end, in float4 startTangent, in float4 endTangent, in float t)
    {
        float u = 1 - t;
        float4 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static double2 BezierTangent(in double2 start, in double2 end, in double2 startTangent, in double2 endTangent, in double t)
    {
        double u = 1 - t;
        double2 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static double3 BezierTangent(in double3 start, in double3 end, in double3 startTangent, in double3 endTangent, in double t)
    {
        double u = 1 - t;
        double3 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static double4 BezierTangent(in double4 start, in double4 end, in double4 startTangent, in double4 endTangent, in double t)
    {
        double u = 1 - t;
        double4 middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static color BezierTangent(in color start, in color end, in color startTangent, in color endTangent, in float t)
    {
        float u = 1 - t;
        color middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }
    /// <inheritdoc cref="BezierTangent(in float, in float, in float, in float, in float)"/>
    public static colorX BezierTangent(in colorX start, in colorX end, in colorX startTangent, in colorX endTangent, in float t)
    {
        float u = 1 - t;
        colorX middle = end - endTangent - (start + startTangent);
        return startTangent * (3 * u * u) + middle * (6 * u * t) + endTangent * (3 * t * t);
    }

    /// <summary>Turns the direction of <paramref name="from"/> toward that of <paramref name="to"/> along the great circle, by <paramref name="t"/> limited to 0..1. The result has length 1; a zero vector has no direction, so the other one's direction is used.</summary>
    public static float2 Slerp(in float2 from, in float2 to, in float t) => SlerpDirection(from.Normalized, to.Normalized, Clamp01(t));
    /// <inheritdoc cref="Slerp(in float2, in float2, in float)"/>
    public static float4 Slerp(in float4 from, in float4 to, in float t) => SlerpDirection(from.Normalized, to.Normalized, Clamp01(t));
    /// <inheritdoc cref="Slerp(in float2, in float2, in float)"/>
    public static double2 Slerp(in double2 from, in double2 to, in double t) => SlerpDirection(from.Normalized, to.Normalized, Clamp01(t));
    /// <inheritdoc cref="Slerp(in float2, in float2, in float)"/>
    public static double3 Slerp(in double3 from, in double3 to, in double t) => SlerpDirection(from.Normalized, to.Normalized, Clamp01(t));
    /// <inheritdoc cref="Slerp(in float2, in float2, in float)"/>
    public static double4 Slerp(in double4 from, in double4 to, in double t) => SlerpDirection(from.Normalized, to.Normalized, Clamp01(t));

    /// <summary>As <c>Slerp</c>, with the length blended linearly from that of <paramref name="from"/> to that of <paramref name="to"/>.</summary>
    public static float2 SlerpWithMagnitude(in float2 from, in float2 to, in float t)
    {
        float k = Clamp01(t);
        return SlerpDirection(from.Normalized, to.Normalized, k) * (from.Magnitude + (to.Magnitude - from.Magnitude) * k);
    }
    /// <inheritdoc cref="SlerpWithMagnitude(in float2, in float2, in float)"/>
    public static float4 SlerpWithMagnitude(in float4 from, in float4 to, in float t)
    {
        float k = Clamp01(t);
        return SlerpDirection(from.Normalized, to.Normalized, k) * (from.Magnitude + (to.Magnitude - from.Magnitude) * k);
    }
    /// <inheritdoc cref="SlerpWithMagnitude(in float2, in float2, in float)"/>
    public static double2 SlerpWithMagnitude(in double2 from, in double2 to, in double t)
    {
        double k = Clamp01(t);
        return SlerpDirection(from.Normalized, to.Normalized, k) * (from.Magnitude + (to.Magnitude - from.Magnitude) * k);
    }
    /// <inheritdoc cref="SlerpWithMagnitude(in float2, in float2, in float)"/>
    public static double3 SlerpWithMagnitude(in double3 from, in double3 to, in double t)
    {
        double k = Clamp01(t);
        return SlerpDirection(from.Normalized, to.Normalized, k) * (from.Magnitude + (to.Magnitude - from.Magnitude) * k);
    }
    /// <inheritdoc cref="SlerpWithMagnitude(in float2, in float2, in float)"/>
    public static double4 SlerpWithMagnitude(in double4 from, in double4 to, in double t)
    {
        double k = Clamp01(t);
        return SlerpDirection(from.Normalized, to.Normalized, k) * (from.Magnitude + (to.Magnitude - from.Magnitude) * k);
    }

    /// <summary>As the vector <c>Slerp</c>, on the four channels taken as a vector.</summary>
    public static color Slerp(in color from, in color to, in float t) => Slerp((float4)from, (float4)to, t);
    /// <inheritdoc cref="Slerp(in color, in color, in float)"/>
    public static colorX Slerp(in colorX from, in colorX to, in float t) => new(Slerp((float4)from.baseColor, (float4)to.ToProfile(from.profile), t), from.profile);

    /// <summary>As the vector <c>SlerpWithMagnitude</c>, on the four channels taken as a vector.</summary>
    public static color SlerpWithMagnitude(in color from, in color to, in float t) => SlerpWithMagnitude((float4)from, (float4)to, t);
    /// <inheritdoc cref="SlerpWithMagnitude(in color, in color, in float)"/>
    public static colorX SlerpWithMagnitude(in colorX from, in colorX to, in float t) => new(SlerpWithMagnitude((float4)from.baseColor, (float4)to.ToProfile(from.profile), t), from.profile);

    /// <summary>Great-circle interpolation between two unit (or zero) vectors.</summary>
    static float2 SlerpDirection(in float2 a, in float2 b, float t)
    {
        if (a == float2.Zero)
            return b;
        if (b == float2.Zero)
            return a;
        float cos = Math.Clamp(Dot(a, b), -1f, 1f);
        if (cos > 0.9995f)
            return (a + (b - a) * t).Normalized;
        if (cos < -0.9995f)
        {
            // Opposite directions: any great circle through both will do; turn through a perpendicular.
            float2 side = new(-a.y, a.x);
            return a * MathF.Cos(t * MathF.PI) + side * MathF.Sin(t * MathF.PI);
        }
        float angle = MathF.Acos(cos);
        float sin = MathF.Sin(angle);
        return a * (MathF.Sin((1 - t) * angle) / sin) + b * (MathF.Sin(t * angle) / sin);
    }
    /// <summary>Great-circle interpolation between two unit (or zero) vectors.</summary>
    static float4 SlerpDirection(in float4 a, in float4 b, float t)
    {
        if (a == float4.Zero)
            return b;
        if (b == float4.Zero)
            return a;
        float cos = Math.Clamp(Dot(a, b), -1f, 1f);
        if (cos > 0.9995f)
            return (a + (b - a) * t).Normalized;
        if (cos < -0.9995f)
        {
            // Opposite directions: any great circle through both will do; turn through a perpendicular.
            float4 side = new(-a.y, a.x, -a.w, a.z);
            return a * MathF.Cos(t * MathF.PI) + side * MathF.Sin(t * MathF.PI);
        }
        float angle = MathF.Acos(cos);
        float sin = MathF.Sin(angle);
        return a * (MathF.Sin((1 - t) * angle) / sin) + b * (MathF.Sin(t * angle) / sin);
    }
    /// <summary>Great-circle interpolation between two unit (or zero) vectors.</summary>
    static double2 SlerpDirection(in double2 a, in double2 b, double t)
    {
        if (a == double2.Zero)
            return b;
        if (b == double2.Zero)
            return a;
        double cos = Math.Clamp(Dot(a, b), -1.0, 1.0);
        if (cos > 0.9995)
            return (a + (b - a) * t).Normalized;
        if (cos < -0.9995)
        {
            // Opposite directions: any great circle through both will do; turn through a perpendicular.
            double2 side = new(-a.y, a.x);
            return a * Math.Cos(t * Math.PI) + side * Math.Sin(t * Math.PI);
        }
        double angle = Math.Acos(cos);
        double sin = Math.Sin(angle);
        return a * (Math.Sin((1 - t) * angle) / sin) + b * (Math.Sin(t * angle) / sin);
    }
    /// <summary>Great-circle interpolation between two unit (or zero) vectors.</summary>
    static double3 SlerpDirection(in double3 a, in double3 b, double t)
    {
        if (a == double3.Zero)
            return b;
        if (b == double3.Zero)
            return a;
        double cos = Math.Clamp(Dot(a, b), -1.0, 1.0);
        if (cos > 0.9995)
            return (a + (b - a) * t).Normalized;
        if (cos < -0.9995)
        {
            // Opposite directions: any great circle through both will do; turn through a perpendicular.
            double3 side = Math.Abs(a.x) < 0.9 ? Cross(a, new double3(1.0, 0.0, 0.0)).Normalized : Cross(a, new double3(0.0, 1.0, 0.0)).Normalized;
            return a * Math.Cos(t * Math.PI) + side * Math.Sin(t * Math.PI);
        }
        double angle = Math.Acos(cos);
        double sin = Math.Sin(angle);
        return a * (Math.Sin((1 - t) * angle) / sin) + b * (Math.Sin(t * angle) / sin);
    }
    /// <summary>Great-circle interpolation between two unit (or zero) vectors.</summary>
    static double4 SlerpDirection(in double4 a, in double4 b, double t)
    {
        if (a == double4.Zero)
            return b;
        if (b == double4.Zero)
            return a;
        double cos = Math.Clamp(Dot(a, b), -1.0, 1.0);
        if (cos > 0.9995)
            return (a + (b - a) * t).Normalized;
        if (cos < -0.9995)
        {
            // Opposite directions: any great circle through both will do; turn through a perpendicular.
            double4 side = new(-a.y, a.x, -a.w, a.z);
            return a * Math.Cos(t * Math.PI) + side * Math.Sin(t * Math.PI);
        }
        double angle = Math.Acos(cos);
        double sin = Math.Sin(angle);
        return a * (Math.Sin((1 - t) * angle) / sin) + b * (Math.Sin(t * angle) / sin);
    }

    /// <summary>Spherical interpolation between two rotations along the shorter way round, by <paramref name="t"/> limited to 0..1. The inputs need not be normalized; the result is.</summary>
    public static floatQ Slerp(in floatQ from, in floatQ to, in float t) => SlerpUnclamped(from, to, Clamp01(t));

    /// <summary>As <c>Slerp</c> for rotations, but <paramref name="t"/> outside 0..1 keeps turning past the ends.</summary>
    public static floatQ SlerpUnclamped(in floatQ from, in floatQ to, in float t)
    {
        floatQ a = Normalize(from);
        floatQ b = Normalize(to);
        float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        if (cos < 0f)
        {
            // q and -q are the same rotation: flip one to take the shorter arc.
            b = new floatQ(-b.x, -b.y, -b.z, -b.w);
            cos = -cos;
        }
        float wa, wb;
        if (cos > 0.9995f)
        {
            wa = 1f - t;
            wb = t;
        }
        else
        {
            float angle = MathF.Acos(Math.Min(cos, 1f));
            float sin = MathF.Sin(angle);
            wa = MathF.Sin((1f - t) * angle) / sin;
            wb = MathF.Sin(t * angle) / sin;
        }
        return Normalize(new floatQ(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
    }

    /// <summary>Normalized linear interpolation between two rotations along the shorter way round, by <paramref name="t"/> limited to 0..1; cheaper than Slerp, with uneven speed.</summary>
    public static floatQ Lerp(in floatQ from, in floatQ to, in float t)
    {
        float k = Clamp01(t);
        float sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0f ? -1f : 1f;
        float u = 1f - k;
        return Normalize(new floatQ(from.x * u + to.x * k * sign, from.y * u + to.y * k * sign, from.z * u + to.z * k * sign, from.w * u + to.w * k * sign));
    }

    /// <summary>The quaternion scaled to length 1; a zero quaternion gives the identity.</summary>
    static floatQ Normalize(in floatQ q)
    {
        float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return length > 0f && float.IsFinite(length) ? new floatQ(q.x / length, q.y / length, q.z / length, q.w / length) : floatQ.Identity;
    }

    /// <summary>Spherical interpolation between two rotations along the shorter way round, by <paramref name="t"/> limited to 0..1. The inputs need not be normalized; the result is.</summary>
    public static doubleQ Slerp(in doubleQ from, in doubleQ to, in double t) => SlerpUnclamped(from, to, Clamp01(t));

    /// <summary>As <c>Slerp</c> for rotations, but <paramref name="t"/> outside 0..1 keeps turning past the ends.</summary>
    public static doubleQ SlerpUnclamped(in doubleQ from, in doubleQ to, in double t)
    {
        doubleQ a = Normalize(from);
        doubleQ b = Normalize(to);
        double cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        if (cos < 0.0)
        {
            // q and -q are the same rotation: flip one to take the shorter arc.
            b = new doubleQ(-b.x, -b.y, -b.z, -b.w);
            cos = -cos;
        }
        double wa, wb;
        if (cos > 0.9995)
        {
            wa = 1.0 - t;
            wb = t;
        }
        else
        {
            double angle = Math.Acos(Math.Min(cos, 1.0));
            double sin = Math.Sin(angle);
            wa = Math.Sin((1.0 - t) * angle) / sin;
            wb = Math.Sin(t * angle) / sin;
        }
        return Normalize(new doubleQ(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
    }

    /// <summary>Normalized linear interpolation between two rotations along the shorter way round, by <paramref name="t"/> limited to 0..1; cheaper than Slerp, with uneven speed.</summary>
    public static doubleQ Lerp(in doubleQ from, in doubleQ to, in double t)
    {
        double k = Clamp01(t);
        double sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0.0 ? -1.0 : 1.0;
        double u = 1.0 - k;
        return Normalize(new doubleQ(from.x * u + to.x * k * sign, from.y * u + to.y * k * sign, from.z * u + to.z * k * sign, from.w * u + to.w * k * sign));
    }

    /// <summary>The quaternion scaled to length 1; a zero quaternion gives the identity.</summary>
    static doubleQ Normalize(in doubleQ q)
    {
        double length = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return length > 0.0 && double.IsFinite(length) ? new doubleQ(q.x / length, q.y / length, q.z / length, q.w / length) : doubleQ.Identity;
    }
}
