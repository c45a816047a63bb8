/*
 * Returns the distance from a 3D point to a cone given by centre, orientation, height and base
 * radius; the distance itself is computed by MathX.DistanceFromCone.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class DistanceFromCone : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float3> ConeCenter;
    public ValueArgument<floatQ> ConeOrientation;
    public ValueArgument<float> ConeHeight;
    public ValueArgument<float> ConeBaseRadius;
    public ValueArgument<float3> Point;

    protected override float Compute(ExecutionContext context)
    {
        float3 coneCenter = this.ConeCenter.Evaluate(context);
        floatQ coneOrientation = this.ConeOrientation.Evaluate(context);
        float coneHeight = this.ConeHeight.Evaluate(context);
        float coneBaseRadius = this.ConeBaseRadius.Evaluate(context);
        float3 point = this.Point.Evaluate(context);
        // Inputs go to MathX unchanged, with no checks on height or radius here.
        return MathX.DistanceFromCone(in coneCenter, in coneOrientation, coneHeight, coneBaseRadius, in point);
    }
}
