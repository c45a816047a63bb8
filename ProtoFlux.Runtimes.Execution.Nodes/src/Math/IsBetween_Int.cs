/*
 * Tests whether the int Value lies between Min and Max by passing all three inputs to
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
public class IsBetween_Int : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<int> Value;

    public ValueArgument<int> Min;

    public ValueArgument<int> Max;

    protected override bool Compute(ExecutionContext context)
    {
        // The arguments go in the order Value, Min, Max; if Min and Max arrive swapped, the node
        // passes them on as they are.
        return MathX.IsBetween(((IReadable<int>)Value).ReadValue(context), ((IReadable<int>)Min).ReadValue(context), ((IReadable<int>)Max).ReadValue(context));
    }
}
