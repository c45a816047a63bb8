// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

public static partial class MathX
{
    // Geometry. Lines are infinite lines through two points (or a point and a direction); rays
    // start at their origin and run along their direction only. Angles are in degrees.

    /// <summary>
    /// Where the ray from <paramref name="origin"/> along <paramref name="direction"/> first meets the
    /// edge of <paramref name="rectangle"/>: the entry point, or the exit point when the ray starts
    /// inside. Null when it misses or the direction is zero.
    /// </summary>
    public static float2? FindRayRectangleIntersection(Rect rectangle, in float2 origin, in float2 direction)
    {
        float2 min = rectangle.ExtentMin;
        float2 max = rectangle.ExtentMax;
        float enter = float.NegativeInfinity;
        float exit = float.PositiveInfinity;
        if (!Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit) || !Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit))
            return null;
        if (direction == float2.Zero || exit < 0f || enter > exit)
            return null;
        float t = enter >= 0f ? enter : exit;
        return origin + direction * t;
    }

    /// <summary>Narrows the ray's parameter range to the slab min..max along one axis; false when it can never be inside.</summary>
    static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
    {
        if (direction == 0f)
            return origin >= min && origin <= max;
        float t0 = (min - origin) / direction;
        float t1 = (max - origin) / direction;
        enter = MathF.Max(enter, MathF.Min(t0, t1));
        exit = MathF.Min(exit, MathF.Max(t0, t1));
        return true;
    }

    /// <summary>
    /// Where the ray from <paramref name="origin"/> along <paramref name="direction"/> crosses the line
    /// through <paramref name="linePoint0"/> and <paramref name="linePoint1"/>; null when it points
    /// away from the line or runs parallel to it.
    /// </summary>
    public static float2? FindRayToLineIntersection(in float2 origin, in float2 direction, in float2 linePoint0, in float2 linePoint1)
    {
        float? t = RayLineParameter(origin, direction, linePoint0, linePoint1);
        return t.HasValue ? origin + direction * t.Value : null;
    }

    /// <summary>
    /// How far the ray travels, in world units, before it crosses the line (see
    /// <see cref="FindRayToLineIntersection"/>); null when it does not.
    /// </summary>
    public static float? FindRayToLineIntersectionDistance(in float2 origin, in float2 direction, in float2 linePoint0, in float2 linePoint1)
    {
        float? t = RayLineParameter(origin, direction, linePoint0, linePoint1);
        return t.HasValue ? t.Value * direction.Magnitude : null;
    }

    static float? RayLineParameter(in float2 origin, in float2 direction, in float2 p0, in float2 p1)
    {
        float2 line = p1 - p0;
        float denominator = direction.x * line.y - direction.y * line.x;
        if (MathF.Abs(denominator) < 1e-12f || line == float2.Zero)
            return null;
        float2 offset = p0 - origin;
        float t = (offset.x * line.y - offset.y * line.x) / denominator;
        return t >= 0f ? t : null;
    }

    /// <summary>
    /// The points where the line through <paramref name="linePoint0"/> and <paramref name="linePoint1"/>
    /// crosses the circle. Returns how many there are (0, 1 for a tangent, or 2); unused outputs are
    /// zero, and with two the first lies nearer linePoint0's side.
    /// </summary>
    public static int FindLineCircleIntersections(in float2 center, float radius, in float2 linePoint0, in float2 linePoint1, out float2 intersection0, out float2 intersection1)
    {
        intersection0 = default;
        intersection1 = default;
        float2 d = linePoint1 - linePoint0;
        float a = Dot(d, d);
        if (a == 0f || radius < 0f)
            return 0;
        float2 f = linePoint0 - center;
        float b = 2f * Dot(f, d);
        float c = Dot(f, f) - radius * radius;
        float discriminant = b * b - 4f * a * c;
        if (discriminant < 0f)
            return 0;
        if (discriminant == 0f)
        {
            intersection0 = linePoint0 + d * (-b / (2f * a));
            return 1;
        }
        float root = MathF.Sqrt(discriminant);
        intersection0 = linePoint0 + d * ((-b - root) / (2f * a));
        intersection1 = linePoint0 + d * ((-b + root) / (2f * a));
        return 2;
    }

    /// <summary>
    /// The point on each of two lines (given by a point and a direction) that lies closest to the
    /// other line. For parallel lines the first point is <paramref name="point0"/> itself.
    /// </summary>
    public static void ClosestPointsBetweenLines(in float3 point0, in float3 direction0, in float3 point1, in float3 direction1, out float3 closest0, out float3 closest1)
    {
        float3 w = point0 - point1;
        float a = Dot(direction0, direction0);
        float b = Dot(direction0, direction1);
        float c = Dot(direction1, direction1);
        float d = Dot(direction0, w);
        float e = Dot(direction1, w);
        float denominator = a * c - b * b;
        float s, t;
        if (a == 0f || c == 0f || MathF.Abs(denominator) <= 1e-9f * a * c)
        {
            s = 0f;
            t = c == 0f ? 0f : e / c;
        }
        else
        {
            s = (b * e - c * d) / denominator;
            t = (a * e - b * d) / denominator;
        }
        closest0 = point0 + direction0 * s;
        closest1 = point1 + direction1 * t;
    }

    /// <summary>
    /// Where the ray first meets the sphere: the entry point, or the exit point when it starts
    /// inside. Null when it misses.
    /// </summary>
    public static float3? RaySphereIntersection(in float3 sphereCenter, float sphereRadius, in float3 rayOrigin, in float3 rayDirection)
    {
        float a = Dot(rayDirection, rayDirection);
        if (a == 0f || sphereRadius < 0f)
            return null;
        float3 offset = rayOrigin - sphereCenter;
        float b = Dot(offset, rayDirection);
        float c = Dot(offset, offset) - sphereRadius * sphereRadius;
        float discriminant = b * b - a * c;
        if (discriminant < 0f)
            return null;
        float root = MathF.Sqrt(discriminant);
        float t = (-b - root) / a;
        if (t < 0f)
            t = (-b + root) / a;
        return t >= 0f ? rayOrigin + rayDirection * t : null;
    }

    /// <summary>
    /// Where the ray meets the plane through <paramref name="planePoint"/> with normal
    /// <paramref name="planeNormal"/>. A ray that runs parallel to the plane or points away from it
    /// has no such point and gives NaN in every component.
    /// </summary>
    public static float3 RayPlaneIntersection(in float3 rayOrigin, in float3 rayDirection, in float3 planePoint, in float3 planeNormal)
    {
        float denominator = Dot(rayDirection, planeNormal);
        if (MathF.Abs(denominator) < 1e-12f)
            return float3.NaN;
        float t = Dot(planePoint - rayOrigin, planeNormal) / denominator;
        return t >= 0f ? rayOrigin + rayDirection * t : float3.NaN;
    }

    /// <summary>The point on the line through <paramref name="linePoint0"/> and <paramref name="linePoint1"/> nearest to <paramref name="point"/>.</summary>
    public static float3 ClosestPointOnLine(in float3 linePoint0, in float3 linePoint1, in float3 point)
    {
        float3 line = linePoint1 - linePoint0;
        float lengthSquared = Dot(line, line);
        return lengthSquared == 0f ? linePoint0 : linePoint0 + line * (Dot(point - linePoint0, line) / lengthSquared);
    }

    /// <summary>
    /// For the line through <paramref name="linePoint"/> along <paramref name="lineDirection"/> and a
    /// sphere centred at <paramref name="sphereCenter"/>: the point where a sphere just touching the
    /// line touches it, and that sphere's radius.
    /// </summary>
    public static void FindSphereForTangent(in float3 linePoint, in float3 lineDirection, float3 sphereCenter, out float3 tangentPoint, out float radius)
    {
        float lengthSquared = Dot(lineDirection, lineDirection);
        tangentPoint = lengthSquared == 0f ? linePoint : linePoint + lineDirection * (Dot(sphereCenter - linePoint, lineDirection) / lengthSquared);
        radius = (sphereCenter - tangentPoint).Magnitude;
    }

    /// <summary>
    /// The unit normal of the triangle, facing the side from which the corners run counterclockwise
    /// in a right-handed frame. False (and a zero normal) for a degenerate triangle.
    /// </summary>
    public static bool TryComputeTriangleNormal(in float3 point0, in float3 point1, in float3 point2, out float3 normal)
    {
        float3 cross = Cross(point1 - point0, point2 - point0);
        float length = cross.Magnitude;
        if (!(length > 1e-12f) || !float.IsFinite(length))
        {
            normal = float3.Zero;
            return false;
        }
        normal = cross / length;
        return true;
    }

    /// <summary>
    /// The point on a sphere of <paramref name="radius"/> around the origin at a UV coordinate:
    /// u (0..1) goes once round the y axis starting at +z, v runs from the bottom pole (0) through
    /// the equator (0.5) to the top pole (1).
    /// </summary>
    public static float3 PointOnUVSphere(in float2 uv, float radius)
    {
        float longitude = uv.x * 2f * MathF.PI;
        float latitude = (uv.y - 0.5f) * MathF.PI;
        float ring = MathF.Cos(latitude);
        return new float3(ring * MathF.Sin(longitude), MathF.Sin(latitude), ring * MathF.Cos(longitude)) * radius;
    }

    /// <summary>
    /// The rotation at a UV coordinate of <see cref="PointOnUVSphere"/>: forward (+z) points out of
    /// the sphere and up (+y) points along the surface toward the top pole.
    /// </summary>
    public static floatQ OrientationOnUVSphere(in float2 uv)
    {
        float longitude = uv.x * 360f;
        float latitude = (uv.y - 0.5f) * 180f;
        return floatQ.AxisAngle(float3.Up, longitude) * floatQ.AxisAngle(new float3(1f, 0f, 0f), -latitude);
    }

    /// <summary>
    /// The rotation about <paramref name="pivot"/> that makes the ray from <paramref name="point"/>
    /// along <paramref name="direction"/> (both turning with the rotation) pass through
    /// <paramref name="targetPoint"/>, like aiming a barrel that sits off the pivot. Found by
    /// refining the shortest turn a few times; the identity when the direction is zero.
    /// </summary>
    public static floatQ ComputeRotationAtTargetPoint(in float3 pivot, in float3 point, float3 direction, in float3 targetPoint)
    {
        if (direction == float3.Zero)
            return floatQ.Identity;
        floatQ rotation = floatQ.Identity;
        float3 arm = point - pivot;
        for (int i = 0; i < 16; i++)
        {
            float3 from = pivot + rotation * arm;
            float3 toTarget = targetPoint - from;
            if (toTarget == float3.Zero)
                break;
            floatQ step = floatQ.FromToRotation(rotation * direction, toTarget);
            rotation = Normalize(step * rotation);
            if (Angle(step, floatQ.Identity) < 1e-4f)
                break;
        }
        return rotation;
    }

    // Cones: the base disc is centred at coneCenter and the apex lies coneHeight along the cone's up
    // axis (orientation * +y). Distances are signed: negative inside.

    /// <summary>
    /// The point on the surface of the solid cone (base disc or slanted side) nearest to
    /// <paramref name="point"/>, and whether the point is inside the cone.
    /// </summary>
    public static float3 ClosestPointOnConeSurface(in float3 coneCenter, in floatQ coneOrientation, float coneHeight, float coneBaseRadius, in float3 point, out bool isPointInside)
    {
        ToAxial(coneCenter, coneOrientation * float3.Up, point, out float h, out float r, out float3 axis, out float3 radial);
        float height = MathF.Abs(coneHeight), baseRadius = MathF.Abs(coneBaseRadius);
        isPointInside = h >= 0f && h <= height && (height == 0f ? r <= baseRadius : r <= baseRadius * (1f - h / height));
        float2 local = new(r, h);
        float2 onBase = ClosestOnSegment(local, float2.Zero, new float2(baseRadius, 0f));
        float2 onSide = ClosestOnSegment(local, new float2(baseRadius, 0f), new float2(0f, height));
        float2 best = (onBase - local).SqrMagnitude <= (onSide - local).SqrMagnitude ? onBase : onSide;
        return coneCenter + radial * best.x + axis * best.y;
    }

    /// <summary>The signed distance from <paramref name="point"/> to the cone's surface: positive outside, negative inside.</summary>
    public static float DistanceFromCone(in float3 coneCenter, in floatQ coneOrientation, float coneHeight, float coneBaseRadius, in float3 point)
    {
        float3 closest = ClosestPointOnConeSurface(coneCenter, coneOrientation, coneHeight, coneBaseRadius, point, out bool inside);
        float distance = (point - closest).Magnitude;
        return inside ? -distance : distance;
    }

    // Spherical sectors: the part of the ball of the given radius around center that lies within
    // angle degrees of direction (a cone with a spherical cap). Distances are signed: negative inside.

    /// <summary>
    /// The point on the surface of the spherical sector (its cap or its conical side) nearest to
    /// <paramref name="point"/>, and whether the point is inside the sector.
    /// </summary>
    public static float3 ClosestPointOnSphericalSector(in float3 center, in float3 direction, float radius, float angle, in float3 point, out bool isPointInside)
    {
        ToAxial(center, direction, point, out float along, out float r, out float3 axis, out float3 radial);
        float R = MathF.Abs(radius);
        float halfAngle = Math.Clamp(MathF.Abs(angle), 0f, 180f) * Deg2Rad;
        float distance = MathF.Sqrt(along * along + r * r);
        float pointAngle = MathF.Atan2(r, along);
        isPointInside = distance <= R && pointAngle <= halfAngle;
        float2 local = new(r, along);
        float2 edge = new float2(MathF.Sin(halfAngle), MathF.Cos(halfAngle)) * R;
        // The cap: the arc point in the point's own direction, or the arc's end when outside the angle.
        float capAngle = MathF.Min(pointAngle, halfAngle);
        float2 onCap = distance == 0f ? edge : new float2(MathF.Sin(capAngle), MathF.Cos(capAngle)) * R;
        float2 onSide = ClosestOnSegment(local, float2.Zero, edge);
        float2 best = (onCap - local).SqrMagnitude <= (onSide - local).SqrMagnitude ? onCap : onSide;
        return center + radial * best.x + axis * best.y;
    }

    /// <summary>The signed distance from <paramref name="point"/> to the sector's surface: positive outside, negative inside.</summary>
    public static float DistanceFromSphericalSector(in float3 center, in float3 direction, float radius, float angle, in float3 point)
    {
        float3 closest = ClosestPointOnSphericalSector(center, direction, radius, angle, point, out bool inside);
        float distance = (point - closest).Magnitude;
        return inside ? -distance : distance;
    }

    /// <summary>
    /// Splits <paramref name="point"/> relative to <paramref name="origin"/> into the part along the
    /// axis and the distance from the axis, with the unit axis and the unit direction away from it.
    /// </summary>
    static void ToAxial(in float3 origin, in float3 axisDirection, in float3 point, out float along, out float distance, out float3 axis, out float3 radial)
    {
        axis = axisDirection.Normalized;
        if (axis == float3.Zero)
            axis = float3.Up;
        float3 offset = point - origin;
        along = Dot(offset, axis);
        float3 across = offset - axis * along;
        distance = across.Magnitude;
        radial = distance > 1e-12f ? across / distance : Cross(axis, MathF.Abs(axis.x) < 0.9f ? new float3(1f, 0f, 0f) : new float3(0f, 0f, 1f)).Normalized;
    }

    static float2 ClosestOnSegment(in float2 point, in float2 a, in float2 b)
    {
        float2 segment = b - a;
        float lengthSquared = segment.SqrMagnitude;
        if (lengthSquared == 0f)
            return a;
        return a + segment * Clamp01(Dot(point - a, segment) / lengthSquared);
    }

    // Rotations.

    /// <summary>The angle in degrees (0..180) of the rotation that turns <paramref name="a"/> into <paramref name="b"/>.</summary>
    public static float Angle(in floatQ a, in floatQ b)
    {
        floatQ x = Normalize(a), y = Normalize(b);
        float dot = MathF.Abs(x.x * y.x + x.y * y.y + x.z * y.z + x.w * y.w);
        return 2f * MathF.Acos(MathF.Min(dot, 1f)) * Rad2Deg;
    }

    /// <inheritdoc cref="Angle(in floatQ, in floatQ)"/>
    public static double Angle(in doubleQ a, in doubleQ b)
    {
        doubleQ x = Normalize(a), y = Normalize(b);
        double dot = Math.Abs(x.x * y.x + x.y * y.y + x.z * y.z + x.w * y.w);
        return 2.0 * Math.Acos(Math.Min(dot, 1.0)) * (180.0 / Math.PI);
    }

    /// <summary>
    /// Splits a rotation into a unit axis and an angle in degrees (0..360) around it. The identity
    /// gives the +y axis and angle 0.
    /// </summary>
    public static void DecomposeAxisAngle(in floatQ rotation, out float3 axis, out float angle)
    {
        floatQ q = Normalize(rotation);
        float sin = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z);
        angle = 2f * MathF.Atan2(sin, q.w) * Rad2Deg;
        axis = sin > 1e-7f ? new float3(q.x, q.y, q.z) / sin : float3.Up;
    }

    /// <inheritdoc cref="DecomposeAxisAngle(in floatQ, out float3, out float)"/>
    public static void DecomposeAxisAngle(in doubleQ rotation, out double3 axis, out double angle)
    {
        doubleQ q = Normalize(rotation);
        double sin = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z);
        angle = 2.0 * Math.Atan2(sin, q.w) * (180.0 / Math.PI);
        axis = sin > 1e-15 ? new double3(q.x, q.y, q.z) / sin : double3.Up;
    }

    /// <summary>The rotation turned <paramref name="power"/> times as far around the same axis (0.5 is half way, 2 twice).</summary>
    public static floatQ Pow(in floatQ rotation, in float power)
    {
        DecomposeAxisAngle(rotation, out float3 axis, out float angle);
        return floatQ.AxisAngle(axis, angle * power);
    }

    /// <inheritdoc cref="Pow(in floatQ, in float)"/>
    public static doubleQ Pow(in doubleQ rotation, in double power)
    {
        DecomposeAxisAngle(rotation, out double3 axis, out double angle);
        return doubleQ.AxisAngle(axis, angle * power);
    }
}
