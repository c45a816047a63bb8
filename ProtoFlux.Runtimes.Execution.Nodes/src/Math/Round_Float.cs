/*
 * Wraps MathX.Round as a float-to-float node: N is read from the execution context and rounded,
 * and the result stays a float, unlike RoundToInt.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Round")]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Round")]
public class Round_Float : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> N;

    protected override float Compute(ExecutionContext context)
    {
        return MathX.Round(((IReadable<float>)N).ReadValue(context));
    }
}
