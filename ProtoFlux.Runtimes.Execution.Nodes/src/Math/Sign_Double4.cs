/*
 * Outputs MathX.Sign of a double4 N after first passing N through MathX.FilterNaN, with an
 * all-zero double4 as the second argument.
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
    [NodeName("Sign", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Sign")]
    public class Sign_Double4 : ValueFunctionNode<ExecutionContext, double4>
    {
        public ValueArgument<double4> N;

        protected override double4 Compute(ExecutionContext context)
        {
            double4 a = N.ReadValue(context);
            double4 defaultValue = default(double4);
            // FilterNaN runs before Sign, so Sign receives FilterNaN's output rather than the raw
            // input. defaultValue is default(double4), with every component zero.
            return MathX.Sign(MathX.FilterNaN(a, defaultValue));
        }
    }
}
