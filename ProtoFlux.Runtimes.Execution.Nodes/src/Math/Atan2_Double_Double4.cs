/*
 * Outputs MathX.Atan2 of a scalar double Y and a double4 X as a double4. This is the mirror of
 * Atan2_Double4_Double under the same Core.Math.Atan2 overload key.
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
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double> Y;
        public ValueArgument<double4> X;

        protected override double4 Compute(ExecutionContext context)
        {
            double y = Y.ReadValue(context);
            double4 x = X.ReadValue(context);
            // The scalar Y still goes first and the vector X second, matching the argument order
            // of the other Atan2 nodes.
            return MathX.Atan2(y, x);
        }
    }
}
