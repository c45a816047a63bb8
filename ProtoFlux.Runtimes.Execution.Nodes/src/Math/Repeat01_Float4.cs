/*
 * Reads a float4 Value and outputs MathX.Repeat of it with a fixed second argument of 1f. The node
 * has no input for that argument.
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
    [NodeName("Repeat 01", false)]
    [NodeOverload("Core.Math.Repeat01")]
    [NodeCategory("Math")]
    public class Repeat01_Float4 : ValueFunctionNode<ExecutionContext, float4>
    {
        public ValueArgument<float4> Value;

        protected override float4 Compute(ExecutionContext context)
        {
            float4 t = Value.ReadValue(context);
            // Since the node exposes only Value, editing the 1f literal here is the only way to
            // pass a different second argument.
            return MathX.Repeat(t, 1f);
        }
    }
}
