/*
 * Averages any number of float4 operands by summing every value in Operands and dividing by how
 * many there are. It returns a zero vector when the list is empty.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.Continuations;
using ProtoFlux.Runtimes.Execution.Nodes.Evaluators;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Avg", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.AvgMulti")]
    public class AvgMulti_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public readonly ValueArgumentList<float4> Operands = new ValueArgumentList<float4>();

        protected override float4 Compute(ExecutionContext context)
        {
            float4 num = float4.Zero;
            // Returning before the loop means a count of zero is never used as a divisor.
            if (Operands.Count == 0)
            {
                return num;
            }
            for (int i = 0; i < Operands.Count; i++)
            {
                num += Operands.ReadValue(i, context);
            }
            // The count is cast to float for the division. Example: operands (1,2,3,4) and
            // (3,4,5,6) sum to (4,6,8,10), and dividing by 2 gives (2,3,4,5).
            return num / (float)Operands.Count;
        }
    }
}
