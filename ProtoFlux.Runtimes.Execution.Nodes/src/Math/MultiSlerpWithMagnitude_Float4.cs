/*
 * Interpolates across an ordered list of float4 operands. The Lerp input gives a position along
 * the list: its integer part picks a neighbouring pair, and its fraction drives
 * MathX.SlerpWithMagnitude between them.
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
    [NodeName("SlerpWithMagnitude", false)]
    [NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
    [NodeCategory("Math/Interpolation")]
    public class MultiSlerpWithMagnitude_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public readonly ValueInputList<float4> Operands = new ValueInputList<float4>();
        public ValueArgument<float> Lerp;

        protected override float4 Compute(ExecutionContext context)
        {
            // With no operands, Lerp is never read and a default float4 is returned.
            if (Operands.Count == 0)
            {
                return default(float4);
            }
            float num = Lerp.ReadValue(context);
            // A NaN position returns float4.NaN instead of being cast to an index.
            if (float.IsNaN(num))
            {
                return float4.NaN;
            }
            // Positions at or below 0 give the first operand, and positions at or above Count - 1
            // give the last. This keeps num2 and num2 + 1 inside the list below.
            if (num <= 0f)
            {
                return Operands.Evaluate(0, context, default(float4));
            }
            if (num >= (float)(Operands.Count - 1))
            {
                return Operands.Evaluate(Operands.Count - 1, context, default(float4));
            }
            // The cast truncates, which equals flooring here because num is positive. Example:
            // Lerp 2.25 with four operands gives num2 2 and a fraction of 0.25, so operands 2 and
            // 3 are blended.
            int num2 = (int)num;
            num -= (float)num2;
            return MathX.SlerpWithMagnitude(Operands.Evaluate(num2, context, default(float4)), Operands.Evaluate(num2 + 1, context, default(float4)), num);
        }
    }
}
