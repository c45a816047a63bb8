/*
 * Interpolates between From and To with MathX.SlerpUnclamped: the factor from slot 2 goes in with
 * no range check in this node, so values outside 0 to 1 reach the library call as given.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("SlerpUnclamped", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.SlerpUnclamped")]
public class SlerpUnclamped_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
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
        // The factor is read after both rotations and is kept as a float.
        float t = 2.ReadValue<float>(context);
        return MathX.SlerpUnclamped(in obj, in target, t);
    }
}
