/*
 * Outputs MathX.Atan2 of a double4 Y and a scalar double X as a double4, so a vector and a single
 * number can use the same Core.Math.Atan2 key as the all-vector node.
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
    public class Atan2_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> Y;
        public ValueArgument<double> X;

        protected override double4 Compute(ExecutionContext context)
        {
            double4 y = Y.ReadValue(context);
            double num = X.ReadValue(context);
            // The scalar is read into num and passed second, keeping the Y-before-X order used by
            // Atan2_Double4.
            return MathX.Atan2(y, num);
        }
    }
}
