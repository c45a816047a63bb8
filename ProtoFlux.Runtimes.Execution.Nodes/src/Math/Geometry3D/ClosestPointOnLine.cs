/*
 * Returns the point nearest to Point on the line defined by two 3D points, computed entirely by
 * MathX.ClosestPointOnLine.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class ClosestPointOnLine : ValueFunctionNode<ExecutionContext, float3>
{
    public ValueArgument<float3> LinePoint0;
    public ValueArgument<float3> LinePoint1;
    public ValueArgument<float3> Point;

    protected override float3 Compute(ExecutionContext context)
    {
        float3 linePoint0 = this.LinePoint0.Evaluate(context);
        float3 linePoint1 = this.LinePoint1.Evaluate(context);
        float3 point = this.Point.Evaluate(context);
        // All three inputs are evaluated before the call, so each is read exactly once per
        // Compute.
        return MathX.ClosestPointOnLine(in linePoint0, in linePoint1, in point);
    }
}
