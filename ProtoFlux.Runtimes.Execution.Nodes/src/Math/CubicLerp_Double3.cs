/*
 * Interpolates between two tangent points with MathX.CubicLerp at a float position and returns a
 * double3.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Cubic Lerp")]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.CubicLerp")]
    public class CubicLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        protected override double3 Compute(ExecutionContext context)
        {
            // Inputs 0 and 1 are the From and To tangent points.
            TangentPointDouble3 fromX_b = 0.ReadValue<TangentPointDouble3>(context);
            TangentPointDouble3 toX_b = 1.ReadValue<TangentPointDouble3>(context);
            // Arguments go by in reference from the locals as from value, from tangent, to value,
            // to tangent; the position is input 2.
            return MathX.CubicLerp(in fromX_b.value, in fromX_b.tangent, in toX_b.value, in toX_b.tangent, 2.ReadValue<float>(context));
        }

        public ValueArgument<TangentPointDouble3> From;

        public ValueArgument<TangentPointDouble3> To;

        public ValueArgument<float> Lerp;
    }
}
