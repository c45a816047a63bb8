/*
 * Passes a scalar double N from input 0 and a double3 Length from input 1 to MathX.PingPongSafe
 * and returns a double3.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.PingPong")]
    public class PingPong_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            double n_b = 0.ReadValue<double>(context);
            // Length goes by ref and so is copied to a local; N is passed by value.
            double3 length_b = 1.ReadValue<double3>(context);
            return MathX.PingPongSafe(n_b, ref length_b);
        }

        public ValueArgument<double> N;

        public ValueArgument<double3> Length;
    }
}
