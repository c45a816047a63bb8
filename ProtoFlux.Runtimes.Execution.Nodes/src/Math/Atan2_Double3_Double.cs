/*
 * Passes a double3 y from input 0 and a scalar double x from input 1 to the mixed MathX.Atan2
 * overload, y first, and returns a double3.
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
    public class Atan2_Double3_Double : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Only y goes by ref and so needs a local; x is passed directly.
            double3 y_b = 0.ReadValue<double3>(context);
            return MathX.Atan2(ref y_b, 1.ReadValue<double>(context));
        }

        public ValueArgument<double3> Y;

        public ValueArgument<double> X;
    }
}
