/*
 * Outputs MathX.Pow with a double4 base N and one scalar double exponent Power, under the same
 * Core.Math.Pow overload key as Pow_Double4.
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
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> N;
        public ValueArgument<double> Power;

        protected override double4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            double num = Power.ReadValue(context);
            // The base comes first and the scalar exponent second, the same order Pow_Double4 uses
            // with its vector exponent.
            return MathX.Pow(n, num);
        }
    }
}
