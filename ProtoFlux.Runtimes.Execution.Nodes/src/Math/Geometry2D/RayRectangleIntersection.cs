/*
 * Casts a 2D ray against a Rect and reports whether it hits and, if so, where.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry2D;

[NodeCategory("Math/Geometry 2D")]
public class RayRectangleIntersection : VoidNode<ExecutionContext>
{
    public ValueArgument<float2> Origin;
    public ValueArgument<float2> Direction;
    public ValueArgument<Rect> Rectangle;
    public readonly ValueOutput<float2> Intersection;
    public readonly ValueOutput<bool> Intersects;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        Rect rectangle = this.Rectangle.Evaluate(context);
        float2 origin = this.Origin.Evaluate(context);
        float2 direction = this.Direction.Evaluate(context);
        // A null result means no hit.
        float2? value = MathX.FindRayRectangleIntersection(rectangle, in origin, in direction);
        this.Intersects.Write(value.HasValue, context);
        // On a miss Intersection becomes (0,0), which a real hit could also produce, so Intersects
        // is the only reliable hit flag.
        this.Intersection.Write(value ?? default, context);
    }

    public RayRectangleIntersection()
    {
        Intersection = new ValueOutput<float2>(this);
        Intersects = new ValueOutput<bool>(this);
    }
}
