/*
 * Reads the double4 input N in the current execution context and outputs MathX.Asin of that vector
 * as the node's double4 value.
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
    [NodeName("Sin<sup>-1", false)]
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Asin")]
    public class Asin_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> N;

        /// <summary>
        /// Reads N again on every call and stores nothing in fields, so each Compute reflects the
        /// input as it is at that moment.
        /// </summary>
        protected override double4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            return MathX.Asin(n);
        }
    }
}
