/*
 * Reads the double4 input N and outputs MathX.Floor of it, keeping the result as a double4.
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
    [NodeName("Floor", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Floor")]
    public class Floor_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> N;

        /// <summary>
        /// The output stays double4, unlike FloorToInt_Double4, which returns int4 from the same
        /// kind of input.
        /// </summary>
        protected override double4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            return MathX.Floor(n);
        }
    }
}
