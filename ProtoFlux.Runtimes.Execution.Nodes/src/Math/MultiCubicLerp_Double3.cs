/*
 * Interpolates along a list of tangent points: the position read from input 0 selects a segment,
 * and MathX.CubicLerp blends that segment's two points using their values and tangents.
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
    [NodeOverload("Core.Math.MultiCubicLerp")]
    public class MultiCubicLerp_Double3 : ValueFunctionNode<ExecutionContext, double3>
    {
        public MultiCubicLerp_Double3()
        {
            this.Operands = new ValueInputList<TangentPointDouble3>();
        }

        protected override double3 Compute(ExecutionContext context)
        {
            // An empty list returns default(double3) before the position is read.
            if (this.Operands.Count == 0)
            {
                return default;
            }

            float lerp_b = 0.ReadValue<float>(context);
            if (float.IsNaN(lerp_b))
            {
                return double3.NaN;
            }

            // At or beyond either end the node returns that end point's value alone and ignores
            // its tangent.
            if (lerp_b <= 0f)
            {
                return this.Operands.Evaluate(0, context, default).value;
            }

            if (lerp_b >= this.Operands.Count - 1)
            {
                return this.Operands.Evaluate(this.Operands.Count - 1, context, default).value;
            }

            // The position is positive here, so the cast floors; with three points and 1.5, point
            // is 1 and the 0.5 remainder blends points 1 and 2.
            int point = (int) lerp_b;
            lerp_b -= point;
            TangentPointDouble3 fromX_b = Operands.Evaluate(point, context, default);
            TangentPointDouble3 toX_b = Operands.Evaluate((point + 1), context, default);
            return MathX.CubicLerp(in fromX_b.value, in fromX_b.tangent, in toX_b.value, in toX_b.tangent, lerp_b);
        }

        public readonly ValueInputList<TangentPointDouble3> Operands;

        public ValueArgument<float> Lerp;
    }
}
