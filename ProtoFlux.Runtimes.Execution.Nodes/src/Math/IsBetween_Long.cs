/*
 * Tests whether the long Value lies between Min and Max by passing the three inputs to
 * MathX.IsBetween and returning its bool.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Is Between")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Long : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<long> Value;

    public ValueArgument<long> Min;

    public ValueArgument<long> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // The argument order is Value, Min, Max, and this node does not sort Min and Max when they
        // come in reversed.
        return MathX.IsBetween(((IReadable<long>)Value).ReadValue(context), ((IReadable<long>)Min).ReadValue(context), ((IReadable<long>)Max).ReadValue(context));
    }
}
