/*
 * Maps a fraction of a full turn to a point on a circle centred at the origin.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry2D;

[NodeCategory("Math/Geometry 2D")]
public class PointOnCircle : ValueFunctionNode<ExecutionContext, float2>
{
    public ValueArgument<float> NormalizedPosition;
    [DefaultValue(0.5f)]
    public ValueArgument<float> Radius;

    protected override float2 Compute(ExecutionContext context)
    {
        // Example: position 0.25 gives angle π/2, so with the default radius 0.5 the result is (0,
        // 0.5).
        float angle = this.NormalizedPosition.Evaluate(context) * 2f * MathX.PI;
        return new float2(MathX.Cos(angle), MathX.Sin(angle)) * this.Radius.Evaluate(context);
    }
}
