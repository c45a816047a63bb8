/*
 * Passes a double3 N and a scalar double Base to MathX.Log, N first, and returns a double3.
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
    [NodeOverload("Core.Math.LogN")]
    public class LogN_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Only N goes by ref and needs a local; the base is read inline.
            double3 n_b = 0.ReadValue<double3>(context);
            return MathX.Log(ref n_b, 1.ReadValue<double>(context));
        }

        public ValueArgument<double3> N;

        public ValueArgument<double> Base;
    }
}
