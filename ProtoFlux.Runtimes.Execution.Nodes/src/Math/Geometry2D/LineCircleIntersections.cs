/*
 * Finds where a 2D line through two points meets a circle and publishes the count and both
 * candidate points as separate outputs.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry2D;

[NodeCategory("Math/Geometry 2D")]
public class LineCircleIntersections : VoidNode<ExecutionContext>
{
    public ValueArgument<float2> Center;
    public ValueArgument<float> Radius;
    public ValueArgument<float2> LinePoint0;
    public ValueArgument<float2> LinePoint1;
    public readonly ValueOutput<int> IntersectionCount;
    public readonly ValueOutput<float2> Intersection0;
    public readonly ValueOutput<float2> Intersection1;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float2 center = this.Center.Evaluate(context);
        float radius = this.Radius.Evaluate(context);
        float2 linePoint0 = this.LinePoint0.Evaluate(context);
        float2 linePoint1 = this.LinePoint1.Evaluate(context);
        // All three outputs are written on every run whatever the count, so consumers should check
        // IntersectionCount before trusting Intersection0 or Intersection1.
        int intersectionCount = MathX.FindLineCircleIntersections(in center, radius, in linePoint0, in linePoint1, out float2 int0, out float2 int1);
        this.IntersectionCount.Write(intersectionCount, context);
        this.Intersection0.Write(int0, context);
        this.Intersection1.Write(int1, context);
    }

    /// <summary>
    /// Outputs are readonly and must be created here, bound to this node, before the runtime can
    /// write to them.
    /// </summary>
    public LineCircleIntersections()
    {
        IntersectionCount = new ValueOutput<int>(this);
        Intersection0 = new ValueOutput<float2>(this);
        Intersection1 = new ValueOutput<float2>(this);
    }
}
