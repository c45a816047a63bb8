/*
 * Averages any number of double4 operands by summing them and dividing by the operand count.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeOverload("Core.Math.AvgMulti")]
[NodeName("Avg", false)]
public class AvgMulti_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    public readonly ValueArgumentList<double4> Operands;

    public AvgMulti_Double4()
    {
        Operands = new ValueArgumentList<double4>();
    }

    protected override double4 Compute(ExecutionContext context)
    {
        double4 num = double4.Zero;
        // With no operands the zero vector is returned at once, so the division by the count never
        // sees zero.
        if (Operands.Count == 0)
        {
            return num;
        }
        for (int i = 0; i < Operands.Count; i++)
        {
            num += Operands.ReadValue(i, context);
        }
        // Example: operands (2,4,6,8) and (4,4,4,4) sum to (6,8,10,12), and dividing by 2 gives
        // (3,4,5,6).
        return num / (double)Operands.Count;
    }
}
