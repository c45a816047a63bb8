/*
 * Outputs the Nth root of a float4 Value by raising it to the power 1/N with MathX.Pow.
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
    [NodeName("n√x", false)]
    [NodeOverload("Core.Math.NthRoot")]
    [NodeCategory("Math")]
    public class NthRoot_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public ValueArgument<float4> Value;
        public ValueArgument<float> N;

        protected override float4 Compute(ExecutionContext context)
        {
            float4 value = Value.ReadValue(context);
            float num = N.ReadValue(context);
            // Example: N 2 gives exponent 0.5 and N 3 gives about 0.333. N 0 makes 1f / num
            // positive infinity in float arithmetic rather than throwing.
            return MathX.Pow(value, 1f / num);
        }
    }
}
