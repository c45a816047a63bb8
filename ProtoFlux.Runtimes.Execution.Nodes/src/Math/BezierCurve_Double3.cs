/*
 * Reads two tangent points and a float position, then writes two outputs: the curve point from
 * MathX.BezierCurve goes to Interpolated, and the MathX.BezierTangent result for the same inputs
 * goes to Tangent. Both results are written into the context in a single ComputeOutputs pass.
 */
using System;
using Elements.Core;
using Elements.Data;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("Bezier Curve")]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.BezierCurve")]
    public class BezierCurve_Double3 : VoidNode<ExecutionContext>
    {
        public BezierCurve_Double3()
        {
            this.Interpolated = new ValueOutput<double3>(this);
            this.Tangent = new ValueOutput<double3>(this);
        }

        public readonly ValueOutput<double3> Interpolated;

        public readonly ValueOutput<double3> Tangent;

        protected override void ComputeOutputs(ExecutionContext context)
        {
            TangentPointDouble3 fromX_b = 0.ReadValue<TangentPointDouble3>(context);
            TangentPointDouble3 toX_b = 1.ReadValue<TangentPointDouble3>(context);
            // Both calls take the two endpoint values first and the two tangents after, unlike
            // CubicLerp's value-then-tangent pairs; the position at input 2 is read once for each
            // call.
            this.Interpolated.Write(MathX.BezierCurve(fromX_b.value, toX_b.value, fromX_b.tangent, toX_b.tangent, 2.ReadValue<float>(context)), context);
            this.Tangent.Write(MathX.BezierTangent(fromX_b.value, toX_b.value, fromX_b.tangent, toX_b.tangent, 2.ReadValue<float>(context)), context);
        }

        public ValueArgument<TangentPointDouble3> From;

        public ValueArgument<TangentPointDouble3> To;

        public ValueArgument<float> Lerp;
    }
}
