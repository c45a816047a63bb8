/*
 * Gives the rotation covered over one time step at a given angular velocity: it reads the velocity
 * vector and the step length, then passes both to floatQ.DeltaRotation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("AngularVelocityDelta", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.AngularVelocityDelta")]
public class AngularVelocityDelta_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<float3> AngularVelocity;
    public ValueArgument<float> DeltaTime;
    protected override floatQ Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<float3>(context);
        // Slot 1 holds the time step and is read after the velocity in slot 0.
        float num = 1.ReadValue<float>(context);
        return floatQ.DeltaRotation(in value, num);
    }
}
