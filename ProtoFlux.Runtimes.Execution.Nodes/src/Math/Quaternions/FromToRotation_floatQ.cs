/*
 * Computes a rotation between two vectors by reading From from slot 0 and To from slot 1 and
 * passing both to floatQ.FromToRotation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("From To Rotation", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.FromToRotation")]
public class FromToRotation_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<float3> From;
    public ValueArgument<float3> To;
    protected override floatQ Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<float3>(context);
        // Order matters: the slot 0 vector goes first into FromToRotation and the slot 1 vector
        // second.
        var value2 = 1.ReadValue<float3>(context);
        return floatQ.FromToRotation(in value, in value2);
    }
}
