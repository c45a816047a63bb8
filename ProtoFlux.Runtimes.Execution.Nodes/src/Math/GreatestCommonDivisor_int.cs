/*
 * Finds the greatest common divisor of two int inputs by widening both to long, calling the long
 * overload of MathX.GreatestCommonDivisor and casting the result back to int.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.GreatestCommonDivisor")]
public class GreatestCommonDivisor_Int : ValueFunctionNode<ExecutionContext, int>
{
    public ValueArgument<int> A;

    public ValueArgument<int> B;

    protected override int Compute(ExecutionContext context)
    {
        try
        {
            return (int)MathX.GreatestCommonDivisor((long)((IReadable<int>)A).ReadValue(context), (long)((IReadable<int>)B).ReadValue(context));
        }
        catch
        {
            // The bare catch takes any exception from reading A and B or from the computation and
            // returns 0 in its place.
            return 0;
        }
    }
}
