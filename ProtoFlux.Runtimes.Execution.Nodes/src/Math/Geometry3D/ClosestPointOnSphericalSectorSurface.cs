/*
 * Finds the closest point on a spherical sector, given by centre, axis direction, radius and
 * angle, to a 3D point, and reports whether that point is inside. The node only gathers inputs,
 * calls MathX.ClosestPointOnSphericalSector and writes its two results.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class ClosestPointOnSphericalSectorSurface : VoidNode<ExecutionContext>
{
    public ValueArgument<float3> Center;
    public ValueArgument<float3> Direction;
    public ValueArgument<float> Radius;
    public ValueArgument<float> Angle;
    public ValueArgument<float3> Point;
    public readonly ValueOutput<float3> ClosestPoint;
    public readonly ValueOutput<bool> IsPointInside;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float3 center = this.Center.Evaluate(context);
        float3 direction = this.Direction.Evaluate(context);
        float radius = this.Radius.Evaluate(context);
        float angle = this.Angle.Evaluate(context);
        float3 point = this.Point.Evaluate(context);
        // The inside flag is an out parameter of the same call, so it always matches the returned
        // point.
        float3 value = MathX.ClosestPointOnSphericalSector(in center, in direction, radius, angle, in point, out bool isPointInside);
        this.ClosestPoint.Write(value, context);
        this.IsPointInside.Write(isPointInside, context);
    }

    /// <summary>
    /// Outputs are created in the constructor because they are readonly fields.
    /// </summary>
    public ClosestPointOnSphericalSectorSurface()
    {
        ClosestPoint = new ValueOutput<float3>(this);
        IsPointInside = new ValueOutput<bool>(this);
    }
}
