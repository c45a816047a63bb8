/*
 * Passes a double3 y from input 0 and a double3 x from input 1 to MathX.Atan2, y first, and
 * returns its double3 result.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Atan2")]
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Locals are needed because ref arguments must be variables, not method call results.
            double3 y_b = 0.ReadValue<double3>(context);
            double3 x_b = 1.ReadValue<double3>(context);
            return MathX.Atan2(ref y_b, ref x_b);
        }

        public ValueArgument<double3> Y;

        public ValueArgument<double3> X;
    }
}
