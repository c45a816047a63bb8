/*
 * Passes double3 From, To and Value, read from inputs 0, 1 and 2, to MathX.InverseLerp and returns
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
    [NodeName("Inverse Lerp")]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.InverseLerp")]
    public class InverseLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // All three are copied to locals because MathX.InverseLerp takes each by ref; the call
            // keeps the order from, to, value.
            double3 from_b = 0.ReadValue<double3>(context);
            double3 to_b = 1.ReadValue<double3>(context);
            double3 value_b = 2.ReadValue<double3>(context);
            return MathX.InverseLerp(ref from_b, ref to_b, ref value_b);
        }

        public ValueArgument<double3> From;

        public ValueArgument<double3> To;

        public ValueArgument<double3> Value;
    }
}
