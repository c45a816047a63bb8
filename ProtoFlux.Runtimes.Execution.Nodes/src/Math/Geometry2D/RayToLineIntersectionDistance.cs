/*
 * Same ray-against-line query as RayToLineIntersection, but it outputs how far along the ray the
 * hit lies instead of the hit point.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry2D;

[NodeCategory("Math/Geometry 2D")]
public class RayToLineIntersectionDistance : VoidNode<ExecutionContext>
{
    public ValueArgument<float2> Origin;
    public ValueArgument<float2> Direction;
    public ValueArgument<float2> LinePoint0;
    public ValueArgument<float2> LinePoint1;
    public readonly ValueOutput<float> Distance;
    public readonly ValueOutput<bool> Intersects;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float2 origin = this.Origin.Evaluate(context);
        float2 direction = this.Direction.Evaluate(context);
        float2 linePoint0 = this.LinePoint0.Evaluate(context);
        float2 linePoint1 = this.LinePoint1.Evaluate(context);
        // Null from MathX is treated as no intersection.
        float? value = MathX.FindRayToLineIntersectionDistance(in origin, in direction, in linePoint0, in linePoint1);
        this.Intersects.Write(value.HasValue, context);
        // A miss writes 0, which matches a hit at zero distance, so Intersects must be checked to
        // tell them apart.
        this.Distance.Write(value ?? 0f, context);
    }

    public RayToLineIntersectionDistance()
    {
        Distance = new ValueOutput<float>(this);
        Intersects = new ValueOutput<bool>(this);
    }
}
