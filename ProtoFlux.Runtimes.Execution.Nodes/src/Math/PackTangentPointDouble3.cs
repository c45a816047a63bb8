/*
 * Builds a TangentPointDouble3 from a double3 value at input 0 and a double3 tangent at input 1,
 * the type taken by the Bezier and cubic interpolation nodes.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Pack Tangent Point")]
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.PackTangentPoint")]
    public class PackTangentPointDouble3 : ValueFunctionNode<ExecutionContext, TangentPointDouble3>
    {
        protected override TangentPointDouble3 Compute(ExecutionContext context)
        {
            // Named arguments fix which input lands in which field.
            return new TangentPointDouble3(value: 0.ReadValue<double3>(context), tangent: 1.ReadValue<double3>(context));
        }

        public ValueArgument<double3> Value;

        public ValueArgument<double3> Tangent;
    }
}
