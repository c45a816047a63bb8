// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>
/// Random values, points, rotations and colors. Safe to call from any thread (it draws from
/// <see cref="Random.Shared"/>). Ranges include their minimum; integer ranges exclude their maximum.
/// </summary>
public static class RandomX
{
    static Random Rng => Random.Shared;

    static float Value => Rng.NextSingle();

    /// <summary>A whole number from 0 up to, but not including, <paramref name="max"/>; 0 when max is 0 or less.</summary>
    public static int Range(int max) => max > 0 ? Rng.Next(max) : 0;

    /// <summary>A whole number from <paramref name="min"/> up to, but not including, <paramref name="max"/>; min when the range is empty.</summary>
    public static int Range(int min, int max) => max > min ? Rng.Next(min, max) : min;

    /// <summary>A number between <paramref name="min"/> and <paramref name="max"/>.</summary>
    public static float Range(float min, float max) => min + (max - min) * Value;

    /// <summary>Each component drawn on its own between the matching components of <paramref name="min"/> and <paramref name="max"/>.</summary>
    public static float2 Range(in float2 min, in float2 max) => new(Range(min.x, max.x), Range(min.y, max.y));

    /// <inheritdoc cref="Range(in float2, in float2)"/>
    public static float3 Range(in float3 min, in float3 max) => new(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

    /// <inheritdoc cref="Range(in float2, in float2)"/>
    public static float4 Range(in float4 min, in float4 max) => new(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

    /// <summary>True with the given probability (0 never, 1 always).</summary>
    public static bool Chance(float probability) => Value < probability;

    /// <summary>A random point on the straight line from <paramref name="a"/> to <paramref name="b"/> (one random fraction for all components).</summary>
    public static float2 Lerp(in float2 a, in float2 b) => a + (b - a) * Value;

    /// <inheritdoc cref="Lerp(in float2, in float2)"/>
    public static float3 Lerp(in float3 a, in float3 b) => a + (b - a) * Value;

    /// <inheritdoc cref="Lerp(in float2, in float2)"/>
    public static float4 Lerp(in float4 a, in float4 b) => a + (b - a) * Value;

    /// <summary>A random color on the straight line between two colors.</summary>
    public static color Lerp(in color a, in color b) => a + (b - a) * Value;

    /// <summary>A random color on the straight line between two colors, in the profile of <paramref name="a"/>.</summary>
    public static colorX Lerp(in colorX a, in colorX b) => a + (b - a) * Value;

    /// <summary>A random rotation on the shortest arc between two rotations.</summary>
    public static floatQ Slerp(in floatQ a, in floatQ b) => MathX.Slerp(a, b, Value);

    /// <summary>A uniformly distributed random rotation.</summary>
    public static floatQ Rotation
    {
        get
        {
            float u1 = Value, u2 = Value * 2f * MathF.PI, u3 = Value * 2f * MathF.PI;
            float a = MathF.Sqrt(1f - u1), b = MathF.Sqrt(u1);
            return new floatQ(a * MathF.Sin(u2), a * MathF.Cos(u2), b * MathF.Sin(u3), b * MathF.Cos(u3));
        }
    }

    /// <summary>A fully saturated, bright color of random hue (sRGB).</summary>
    public static colorX Hue => new ColorHSV(Value).ToRGB(ColorProfile.sRGB);

    /// <summary>An opaque color with random red, green and blue (sRGB).</summary>
    public static colorX RGB => new(Value, Value, Value, 1f, ColorProfile.sRGB);

    /// <summary>A color with random red, green, blue and alpha (sRGB).</summary>
    public static colorX RGBA => new(Value, Value, Value, Value, ColorProfile.sRGB);

    /// <summary>An opaque grey of random brightness (sRGB).</summary>
    public static colorX Grayscale
    {
        get
        {
            float v = Value;
            return new colorX(v, v, v, 1f, ColorProfile.sRGB);
        }
    }

    /// <summary>A point on the circle of radius 1 around the origin.</summary>
    public static float2 OnUnitCircle
    {
        get
        {
            float angle = Value * 2f * MathF.PI;
            return new float2(MathF.Cos(angle), MathF.Sin(angle));
        }
    }

    /// <summary>A point inside the circle of radius 1, evenly spread over its area.</summary>
    public static float2 InsideUnitCircle => OnUnitCircle * MathF.Sqrt(Value);

    /// <summary>A point on the edge of the square of side 1 centred on the origin.</summary>
    public static float2 OnUnitSquare
    {
        get
        {
            float along = Value - 0.5f;
            return Range(4) switch
            {
                0 => new float2(along, -0.5f),
                1 => new float2(0.5f, along),
                2 => new float2(-along, 0.5f),
                _ => new float2(-0.5f, -along),
            };
        }
    }

    /// <summary>A point inside the square of side 1 centred on the origin.</summary>
    public static float2 InsideUnitSquare => new(Value - 0.5f, Value - 0.5f);

    /// <summary>A point on the sphere of radius 1 around the origin, evenly spread.</summary>
    public static float3 OnUnitSphere
    {
        get
        {
            float y = Value * 2f - 1f;
            float angle = Value * 2f * MathF.PI;
            float ring = MathF.Sqrt(1f - y * y);
            return new float3(ring * MathF.Cos(angle), y, ring * MathF.Sin(angle));
        }
    }

    /// <summary>A point inside the sphere of radius 1, evenly spread over its volume.</summary>
    public static float3 InsideUnitSphere => OnUnitSphere * MathF.Cbrt(Value);

    /// <summary>A point on the faces of the cube of side 1 centred on the origin.</summary>
    public static float3 OnUnitCube
    {
        get
        {
            float u = Value - 0.5f, v = Value - 0.5f;
            return Range(6) switch
            {
                0 => new float3(0.5f, u, v),
                1 => new float3(-0.5f, u, v),
                2 => new float3(u, 0.5f, v),
                3 => new float3(u, -0.5f, v),
                4 => new float3(u, v, 0.5f),
                _ => new float3(u, v, -0.5f),
            };
        }
    }

    /// <summary>A point inside the cube of side 1 centred on the origin.</summary>
    public static float3 InsideUnitCube => new(Value - 0.5f, Value - 0.5f, Value - 0.5f);

    // Cones stand on their base: the base disc is centred on the origin in the x-z plane and the
    // apex is at (0, height, 0).

    /// <summary>A point inside the cone, evenly spread over its volume.</summary>
    public static float3 InsideCone(float height, float baseRadius)
    {
        // The cross-section grows with the square of the distance from the apex, so that distance
        // goes with the cube root of a uniform number.
        float fromApex = MathF.Cbrt(Value);
        float2 disc = InsideUnitCircle * (baseRadius * fromApex);
        return new float3(disc.x, height * (1f - fromApex), disc.y);
    }

    /// <summary>A point on the surface of the cone (side or base), evenly spread over its area.</summary>
    public static float3 OnCone(float height, float baseRadius)
    {
        float radius = MathF.Abs(baseRadius);
        float slant = MathF.Sqrt(radius * radius + height * height);
        float sideArea = radius * slant;
        float baseArea = radius * radius;
        if (sideArea + baseArea <= 0f)
            return new float3(0f, height * Value, 0f);
        if (Value * (sideArea + baseArea) < baseArea)
        {
            float2 disc = InsideUnitCircle * radius;
            return new float3(disc.x, 0f, disc.y);
        }
        float fromApex = MathF.Sqrt(Value);
        float2 ring = OnUnitCircle * (radius * fromApex);
        return new float3(ring.x, height * (1f - fromApex), ring.y);
    }

    /// <summary>One of the enum's declared values, each equally likely; the default value for an enum without members.</summary>
    public static E Enum<E>() where E : unmanaged, System.Enum
    {
        E[] values = System.Enum.GetValues<E>();
        return values.Length == 0 ? default : values[Rng.Next(values.Length)];
    }

    /// <summary>A string of <paramref name="length"/> characters, each picked from <paramref name="characters"/>.</summary>
    public static string String(string characters, int length)
    {
        if (string.IsNullOrEmpty(characters) || length <= 0)
            return "";
        return string.Create(length, characters, static (span, chars) =>
        {
            for (int i = 0; i < span.Length; i++)
                span[i] = chars[Random.Shared.Next(chars.Length)];
        });
    }
}
