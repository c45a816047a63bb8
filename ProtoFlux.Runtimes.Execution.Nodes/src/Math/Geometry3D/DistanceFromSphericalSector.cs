/*
 * Returns the distance from a 3D point to a spherical sector given by centre, axis direction,
 * radius and angle, delegating the geometry to MathX.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class DistanceFromSphericalSector : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float3> Center;
    public ValueArgument<float3> Direction;
    public ValueArgument<float> Radius;
    public ValueArgument<float> Angle;
    public ValueArgument<float3> Point;

    protected override float Compute(ExecutionContext context)
    {
        float3 center = this.Center.Evaluate(context);
        float3 direction = this.Direction.Evaluate(context);
        float radius = this.Radius.Evaluate(context);
        float angle = this.Angle.Evaluate(context);
        float3 point = this.Point.Evaluate(context);
        // Direction, radius and angle are passed through unnormalised and unchecked.
        return MathX.DistanceFromSphericalSector(in center, in direction, radius, angle, in point);
    }
}
