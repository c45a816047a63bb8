/*
 * Blends two single-precision quaternions by a float factor, reading From, To and the factor from
 * slots 0, 1 and 2 and returning MathX.Lerp of them.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Lerp", false)]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Lerp")]
public class Lerp_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<floatQ> From;
    public ValueArgument<floatQ> To;
    public ValueArgument<float> Lerp;
    public static floatQ FromDefault => floatQ.Identity;
    public static floatQ ToDefault => floatQ.Identity;

    protected override floatQ Compute(ExecutionContext context)
    {
        floatQ value = 0.ReadValue<floatQ>(context);
        floatQ value2 = 1.ReadValue<floatQ>(context);
        // The factor is read last, inline in the call, and goes to MathX.Lerp with no range check
        // in this node.
        return MathX.Lerp(in value, in value2, 2.ReadValue<float>(context));
    }
}
