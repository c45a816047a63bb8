/*
 * Builds a rotation from an axis vector and an angle: it reads the axis from slot 0 and the angle
 * from slot 1, then hands both to floatQ.AxisAngle.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Axis Angle", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.AxisAngle")]
public class AxisAngle_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<float3> Axis;
    public ValueArgument<float> Angle;
    protected override floatQ Compute(ExecutionContext context)
    {
        // No normalizing happens in this node, so the axis reaches floatQ.AxisAngle exactly as
        // read.
        var normAxis = 0.ReadValue<float3>(context);
        var angle = 1.ReadValue<float>(context);
        return floatQ.AxisAngle(in normAxis, angle);
    }
}
