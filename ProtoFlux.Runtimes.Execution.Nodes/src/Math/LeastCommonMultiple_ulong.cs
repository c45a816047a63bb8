/*
 * Finds the least common multiple of two ulong inputs by casting each to long for
 * MathX.LeastCommonMultiple and casting the result back to ulong.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.LeastCommonMultiple")]
public class LeastCommonMultiple_Ulong : ValueFunctionNode<ExecutionContext, ulong>
{
    public ValueArgument<ulong> A;

    public ValueArgument<ulong> B;

    protected override ulong Compute(ExecutionContext context)
    {
        try
        {
            return (ulong)MathX.LeastCommonMultiple((long)((IReadable<ulong>)A).ReadValue(context), (long)((IReadable<ulong>)B).ReadValue(context));
        }
        catch
        {
            // Any exception inside the try, whether from the reads or from the computation, yields
            // 0.
            return 0ul;
        }
    }
}
