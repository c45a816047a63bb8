// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>
/// An axis-aligned 3D box from <see cref="min"/> to <see cref="max"/>. The empty box has min at
/// +infinity and max at -infinity, so encapsulating a first point makes a box of just that point.
/// </summary>
public struct BoundingBox : IEquatable<BoundingBox>
{
    public float3 min;
    public float3 max;

    public BoundingBox(in float3 min, in float3 max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>A box holding nothing.</summary>
    public static BoundingBox Empty() => new(
        new float3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity),
        new float3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity));

    /// <summary>The box of <paramref name="size"/> (signs ignored) centred on <paramref name="center"/>.</summary>
    public static BoundingBox CenterSize(in float3 center, in float3 size)
    {
        float3 half = new float3(MathF.Abs(size.x), MathF.Abs(size.y), MathF.Abs(size.z)) * 0.5f;
        return new BoundingBox(center - half, center + half);
    }

    /// <summary>The middle of the box.</summary>
    public readonly float3 Center => (min + max) * 0.5f;

    /// <summary>The extent along each axis.</summary>
    public readonly float3 Size => max - min;

    /// <summary>True when the box holds no point: max lies below min on some axis.</summary>
    public readonly bool IsEmpty => max.x < min.x || max.y < min.y || max.z < min.z;

    /// <summary>True when both corners are finite numbers, so the box is a real region (possibly a single point).</summary>
    public readonly bool IsValid => IsFinite(min) && IsFinite(max) && !IsEmpty;

    static bool IsFinite(in float3 v) => float.IsFinite(v.x) && float.IsFinite(v.y) && float.IsFinite(v.z);

    /// <summary>Grows the box to hold <paramref name="point"/>.</summary>
    public void Encapsulate(in float3 point)
    {
        min = new float3(MathF.Min(min.x, point.x), MathF.Min(min.y, point.y), MathF.Min(min.z, point.z));
        max = new float3(MathF.Max(max.x, point.x), MathF.Max(max.y, point.y), MathF.Max(max.z, point.z));
    }

    /// <summary>Grows the box to hold all of <paramref name="other"/>; an empty box adds nothing.</summary>
    public void Encapsulate(in BoundingBox other)
    {
        if (other.IsEmpty)
            return;
        Encapsulate(other.min);
        Encapsulate(other.max);
    }

    public readonly bool Equals(BoundingBox other) => min == other.min && max == other.max;
    public override readonly bool Equals(object? obj) => obj is BoundingBox other && Equals(other);
    public override readonly int GetHashCode() => HashCode.Combine(min, max);
    public static bool operator ==(BoundingBox a, BoundingBox b) => a.Equals(b);
    public static bool operator !=(BoundingBox a, BoundingBox b) => !a.Equals(b);

    /// <summary>Formats as the two corners.</summary>
    public override readonly string ToString() => $"{min} - {max}";
}
