/*
 * Builds a rotation from a vector of Euler angles: it reads the single float3 argument and passes
 * it by read-only reference to floatQ.Euler.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("From Euler", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.FromEuler")]
public class FromEuler_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<float3> Angles;
    protected override floatQ Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<float3>(context);
        return floatQ.Euler(in value);
    }
}
