/*
 * Builds a rotation from a forward vector and an up vector, passing slot 0 and slot 1 in that
 * order to floatQ.LookRotation.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Look Rotation", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.LookRotation")]
public class LookRotation_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<float3> Forward;
    public ValueArgument<float3> Up;
    /// <summary>
    /// By name, these defaults pair Forward with float3.Forward and Up with float3.Up.
    /// </summary>
    public static float3 ForwardDefault => float3.Forward;
    public static float3 UpDefault => float3.Up;
    protected override floatQ Compute(ExecutionContext context)
    {
        var value = 0.ReadValue<float3>(context);
        var value2 = 1.ReadValue<float3>(context);
        return floatQ.LookRotation(in value, in value2);
    }
}
