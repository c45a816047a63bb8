/*
 * Passes double3 N from input 0 and double3 Length from input 1 to MathX.PingPongSafe and returns
 * its double3 result.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Ping Pong")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.PingPong")]
    public class PingPong_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Both go by ref to MathX.PingPongSafe, so each needs a local copy; the order is N
            // then Length.
            double3 n_b = 0.ReadValue<double3>(context);
            double3 length_b = 1.ReadValue<double3>(context);
            return MathX.PingPongSafe(ref n_b, ref length_b);
        }

        public ValueArgument<double3> N;

        public ValueArgument<double3> Length;
    }
}
