/*
 * Outputs MathX.Average of exactly two float4 inputs, A and B. It shows the same "Avg" name as
 * AvgMulti_Float4 but uses the separate Core.Math.Avg overload key.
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
    [NodeOverload("Core.Math.Avg")]
    public class Avg_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public ValueArgument<float4> A;
        public ValueArgument<float4> B;

        protected override float4 Compute(ExecutionContext context)
        {
            float4 a = A.ReadValue(context);
            float4 b = B.ReadValue(context);
            // A is read before B, and each is read once per Compute before the two values are
            // handed to MathX.Average.
            return MathX.Average(a, b);
        }
    }
}
