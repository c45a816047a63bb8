// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>
/// An axis-aligned 2D rectangle: the corner (<see cref="x"/>, <see cref="y"/>) with the smallest
/// coordinates, and its <see cref="width"/> and <see cref="height"/>.
/// </summary>
public struct Rect : IEquatable<Rect>
{
    public float x;
    public float y;
    public float width;
    public float height;

    public Rect(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    /// <summary>A rectangle at <paramref name="position"/> of <paramref name="size"/>.</summary>
    public Rect(in float2 position, in float2 size)
        : this(position.x, position.y, size.x, size.y)
    {
    }

    /// <summary>The rectangle spanning the two corners, in either order.</summary>
    public static Rect FromMinMax(in float2 min, in float2 max)
    {
        float2 low = new(MathF.Min(min.x, max.x), MathF.Min(min.y, max.y));
        float2 high = new(MathF.Max(min.x, max.x), MathF.Max(min.y, max.y));
        return new Rect(low, high - low);
    }

    /// <summary>The corner with the smallest coordinates.</summary>
    public readonly float2 position => new(x, y);

    /// <summary>The width and height.</summary>
    public readonly float2 size => new(width, height);

    /// <summary>The corner with the smallest coordinates, also when the size is negative.</summary>
    public readonly float2 ExtentMin => new(MathF.Min(x, x + width), MathF.Min(y, y + height));

    /// <summary>The corner with the largest coordinates, also when the size is negative.</summary>
    public readonly float2 ExtentMax => new(MathF.Max(x, x + width), MathF.Max(y, y + height));

    /// <summary>The rectangle moved by <paramref name="offset"/>.</summary>
    public readonly Rect Translate(in float2 offset) => new(x + offset.x, y + offset.y, width, height);

    /// <summary>
    /// The part of this rectangle that lies inside <paramref name="mask"/>. Without overlap the
    /// result has zero size and sits at the nearest point of the mask.
    /// </summary>
    public readonly Rect Clip(Rect mask)
    {
        float2 aMin = ExtentMin, aMax = ExtentMax, bMin = mask.ExtentMin, bMax = mask.ExtentMax;
        float2 low = new(MathF.Min(MathF.Max(aMin.x, bMin.x), bMax.x), MathF.Min(MathF.Max(aMin.y, bMin.y), bMax.y));
        float2 high = new(MathF.Max(MathF.Min(aMax.x, bMax.x), low.x), MathF.Max(MathF.Min(aMax.y, bMax.y), low.y));
        return FromMinMax(low, high);
    }

    /// <summary>The smallest rectangle that holds both this one and <paramref name="other"/>.</summary>
    public readonly Rect Encapsulate(Rect other)
    {
        float2 aMin = ExtentMin, aMax = ExtentMax, bMin = other.ExtentMin, bMax = other.ExtentMax;
        return FromMinMax(new float2(MathF.Min(aMin.x, bMin.x), MathF.Min(aMin.y, bMin.y)), new float2(MathF.Max(aMax.x, bMax.x), MathF.Max(aMax.y, bMax.y)));
    }

    public readonly bool Equals(Rect other) => x == other.x && y == other.y && width == other.width && height == other.height;
    public override readonly bool Equals(object? obj) => obj is Rect other && Equals(other);
    public override readonly int GetHashCode() => HashCode.Combine(x, y, width, height);
    public static bool operator ==(Rect a, Rect b) => a.Equals(b);
    public static bool operator !=(Rect a, Rect b) => !a.Equals(b);

    /// <summary>Formats as position and size, e.g. <c>[x; y] [w; h]</c>.</summary>
    public override readonly string ToString() => $"{position} {size}";
}
