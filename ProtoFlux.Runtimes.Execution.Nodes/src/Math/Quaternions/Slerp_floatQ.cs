/*
 * Interpolates between two quaternions with MathX.Slerp, reading From, To and the factor from
 * slots 0, 1 and 2. The reads match the unclamped node; only the MathX call differs.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Slerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.Slerp")]
public class Slerp_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public ValueArgument<floatQ> From;
    public ValueArgument<floatQ> To;
    public ValueArgument<float> Lerp;
    public static floatQ FromDefault => floatQ.Identity;
    public static floatQ ToDefault => floatQ.Identity;

    protected override floatQ Compute(ExecutionContext context)
    {
        floatQ obj = 0.ReadValue<floatQ>(context);
        floatQ target = 1.ReadValue<floatQ>(context);
        // The factor is passed as read; any limiting of its range is left to MathX.Slerp.
        float t = 2.ReadValue<float>(context);
        return MathX.Slerp(in obj, in target, t);
    }
}
