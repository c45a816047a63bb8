/*
 * Outputs MathX.Atan2 of two double4 inputs, Y and X, as a double4. It shares the Core.Math.Atan2
 * overload key with the two nodes that pair a vector with a scalar.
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
    [NodeName("Atan2", false)]
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> Y;
        public ValueArgument<double4> X;

        protected override double4 Compute(ExecutionContext context)
        {
            double4 y = Y.ReadValue(context);
            double4 x = X.ReadValue(context);
            // Y is passed first and X second. Swapping them changes which value is treated as each
            // coordinate of the angle.
            return MathX.Atan2(y, x);
        }
    }
}
