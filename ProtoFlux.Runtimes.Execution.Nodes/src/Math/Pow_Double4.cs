/*
 * Outputs MathX.Pow with a double4 base N and a double4 exponent Power. Pow_Double4_Double shares
 * its Core.Math.Pow overload key but takes a scalar exponent.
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
    [NodeName("n<sup>y", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> N;
        public ValueArgument<double4> Power;

        protected override double4 Compute(ExecutionContext context)
        {
            double4 n = N.ReadValue(context);
            double4 power = Power.ReadValue(context);
            // N is the base and Power the exponent. Their order in the call decides which value is
            // raised to which.
            return MathX.Pow(n, power);
        }
    }
}
