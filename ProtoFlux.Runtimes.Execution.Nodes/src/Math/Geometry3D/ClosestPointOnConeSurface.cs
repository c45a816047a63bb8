/*
 * Projects a 3D point onto the surface of a cone placed by centre, orientation, height and base
 * radius, also reporting whether the point lies inside the cone. All five inputs are read on each
 * run and passed to MathX in one call, which returns the surface point and fills the inside flag.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class ClosestPointOnConeSurface : VoidNode<ExecutionContext>
{
    public ValueArgument<float3> ConeCenter;
    public ValueArgument<floatQ> ConeOrientation;
    public ValueArgument<float> ConeHeight;
    public ValueArgument<float> ConeBaseRadius;
    public ValueArgument<float3> Point;
    public readonly ValueOutput<float3> ClosestPoint;
    public readonly ValueOutput<bool> IsPointInside;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        float3 coneCenter = this.ConeCenter.Evaluate(context);
        floatQ coneOrientation = this.ConeOrientation.Evaluate(context);
        float coneHeight = this.ConeHeight.Evaluate(context);
        float coneBaseRadius = this.ConeBaseRadius.Evaluate(context);
        float3 point = this.Point.Evaluate(context);
        // isPointInside comes from the same MathX call as the point, so the two outputs always
        // describe the same evaluation.
        float3 value = MathX.ClosestPointOnConeSurface(in coneCenter, in coneOrientation, coneHeight, coneBaseRadius, in point, out bool isPointInside);
        this.ClosestPoint.Write(value, context);
        this.IsPointInside.Write(isPointInside, context);
    }

    /// <summary>
    /// Outputs are created in the constructor because they are readonly fields.
    /// </summary>
    public ClosestPointOnConeSurface()
    {
        ClosestPoint = new ValueOutput<float3>(this);
        IsPointInside = new ValueOutput<bool>(this);
    }
}
