/*
 * Passes a scalar double y from input 0 and a double3 x from input 1 to MathX.Atan2, y first, and
 * returns the double3 it produces.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Double_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            double y_b = 0.ReadValue<double>(context);
            // x is copied to a local for the ref parameter; y is passed by value.
            double3 x_b = 1.ReadValue<double3>(context);
            return MathX.Atan2(y_b, ref x_b);
        }

        public ValueArgument<double> Y;

        public ValueArgument<double3> X;
    }
}
