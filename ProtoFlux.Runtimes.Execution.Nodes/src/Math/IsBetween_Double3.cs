/*
 * Tests a double3 Value against double3 Min and Max through MathX.IsBetween and returns a single
 * bool for the whole vector.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Is Between")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.IsBetween")]
    public class IsBetween_Double3 : ValueFunctionNode<ExecutionContext, bool>
    {
        protected override bool Compute(ExecutionContext context)
        {
            double3 value_b = 0.ReadValue<double3>(context);
            double3 min_b = 1.ReadValue<double3>(context);
            double3 max_b = 2.ReadValue<double3>(context);
            // Value goes by value while Min and Max go by ref; the generic argument is fixed to
            // double3.
            return MathX.IsBetween<double3>(value_b, ref min_b, ref max_b);
        }

        public ValueArgument<double3> Value;

        public ValueArgument<double3> Min;

        public ValueArgument<double3> Max;
    }
}
