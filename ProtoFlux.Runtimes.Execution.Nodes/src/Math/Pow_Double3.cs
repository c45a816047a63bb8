/*
 * Passes double3 N from input 0 and double3 Power from input 1 to MathX.Pow, N first, and returns
 * a double3.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("n<sup>y")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Both are copied to locals because MathX.Pow takes them by ref.
            double3 n_b = 0.ReadValue<double3>(context);
            double3 power_b = 1.ReadValue<double3>(context);
            return MathX.Pow(ref n_b, ref power_b);
        }

        public ValueArgument<double3> N;

        public ValueArgument<double3> Power;
    }
}
