/*
 * Intersects a 2D ray with the line through two points, splitting the nullable result into a hit
 * flag and a point.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry2D;

[NodeCategory("Math/Geometry 2D")]
public class RayToLineIntersection : VoidNode<ExecutionContext>
{
    public ValueArgument<float2> Origin;
    public ValueArgument<float2> Direction;
    public ValueArgument<float2> LinePoint0;
    public ValueArgument<float2> LinePoint1;
    public readonly ValueOutput<float2> Intersection;
    public readonly ValueOutput<bool> Intersects;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float2 origin = this.Origin.Evaluate(context);
        float2 direction = this.Direction.Evaluate(context);
        float2 linePoint0 = this.LinePoint0.Evaluate(context);
        float2 linePoint1 = this.LinePoint1.Evaluate(context);
        // Null from MathX is treated as no intersection.
        float2? value = MathX.FindRayToLineIntersection(in origin, in direction, in linePoint0, in linePoint1);
        this.Intersects.Write(value.HasValue, context);
        // A miss writes (0,0) here; read Intersects first, because a hit exactly at the origin
        // gives the same point.
        this.Intersection.Write(value ?? default, context);
    }

    /// <summary>
    /// Both outputs are created here and owned by this node for its lifetime.
    /// </summary>
    public RayToLineIntersection()
    {
        Intersection = new ValueOutput<float2>(this);
        Intersects = new ValueOutput<bool>(this);
    }
}
