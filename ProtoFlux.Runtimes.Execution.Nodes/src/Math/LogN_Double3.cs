/*
 * Passes double3 N from input 0 and double3 Base from input 1 to MathX.Log, N first and base
 * second, and returns a double3.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Log<sub>N")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LogN")]
    public class LogN_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Both are copied to locals because MathX.Log takes them by ref.
            double3 n_b = 0.ReadValue<double3>(context);
            double3 base_b = 1.ReadValue<double3>(context);
            return MathX.Log(ref n_b, ref base_b);
        }

        public ValueArgument<double3> N;

        public ValueArgument<double3> Base;
    }
}
