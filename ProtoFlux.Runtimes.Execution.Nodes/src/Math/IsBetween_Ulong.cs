/*
 * Tests whether the ulong Value lies between Min and Max by giving the three inputs to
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
public class IsBetween_Ulong : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<ulong> Value;

    public ValueArgument<ulong> Min;

    public ValueArgument<ulong> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // The inputs are read and passed in the order Value, Min, Max; the node does not check
        // them against each other.
        return MathX.IsBetween(((IReadable<ulong>)Value).ReadValue(context), ((IReadable<ulong>)Min).ReadValue(context), ((IReadable<ulong>)Max).ReadValue(context));
    }
}
