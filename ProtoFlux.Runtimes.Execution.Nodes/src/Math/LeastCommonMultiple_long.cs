/*
 * Exposes MathX.LeastCommonMultiple for long inputs A and B and returns its long result directly.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.LeastCommonMultiple")]
public class LeastCommonMultiple_Long : ValueFunctionNode<ExecutionContext, long>
{
    public ValueArgument<long> A;

    public ValueArgument<long> B;

    protected override long Compute(ExecutionContext context)
    {
        try
        {
            return MathX.LeastCommonMultiple(((IReadable<long>)A).ReadValue(context), ((IReadable<long>)B).ReadValue(context));
        }
        catch
        {
            // The bare catch turns every exception, including one thrown while reading A or B,
            // into 0, so Compute does not throw here.
            return 0L;
        }
    }
}
