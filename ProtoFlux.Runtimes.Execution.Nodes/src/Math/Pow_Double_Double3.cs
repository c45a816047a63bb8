/*
 * Passes a scalar double N and a double3 Power to MathX.Pow, N first, and returns a double3.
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
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            double n_b = 0.ReadValue<double>(context);
            // Power is copied to a local for its ref parameter; N is passed by value.
            double3 power_b = 1.ReadValue<double3>(context);
            return MathX.Pow(n_b, ref power_b);
        }

        public ValueArgument<double> N;

        public ValueArgument<double3> Power;
    }
}
