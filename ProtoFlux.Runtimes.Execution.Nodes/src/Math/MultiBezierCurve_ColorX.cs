/*
 * Evaluates a chained Bezier spline through any number of tangent points: the integer part of Lerp
 * picks the segment between two neighbouring Operands, and the fractional part is the position
 * inside it. Both the colour and the tangent are written on each run. An empty list writes default
 * colours, and a NaN parameter writes NaN to both outputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Bezier Curve")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiBezierCurve")]
	public class MultiBezierCurve_ColorX : VoidNode<ExecutionContext>
	{
		/// <summary>
		/// Control points of the spline in order; each adjacent pair forms one segment.
		/// </summary>
		public readonly ValueInputList<TangentPointColorX> Operands;

		public ValueArgument<float> Lerp;

		public readonly ValueOutput<colorX> Interpolated;

		public readonly ValueOutput<colorX> Tangent;

		public MultiBezierCurve_ColorX()
		{
			Operands = new ValueInputList<TangentPointColorX>();
			Interpolated = new ValueOutput<colorX>(this);
			Tangent = new ValueOutput<colorX>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			if (Operands.Count == 0)
			{
				Interpolated.Write(default(colorX), context);
				Tangent.Write(default(colorX), context);
				return;
			}
			// Index 0 reads Lerp; the points themselves come through Operands.Evaluate.
			float a = ExecutionContextExtensions.ReadValue<float>(0, context);
			// This is checked before the range tests because NaN fails both <= and >= and would
			// otherwise reach the int cast.
			if (float.IsNaN(a))
			{
				Interpolated.Write(colorX.NaN, context);
				Tangent.Write(colorX.NaN, context);
				return;
			}
			// At or before the start, the node outputs the first point exactly, with the first
			// segment's tangent at t = 0.
			if (a <= 0f)
			{
				TangentPointColorX tangentPointColorX = Operands.Evaluate(0, context);
				TangentPointColorX tangentPointColorX2 = Operands.Evaluate(1, context);
				Interpolated.Write(tangentPointColorX.value, context);
				Tangent.Write(MathX.BezierTangent(in tangentPointColorX.value, in tangentPointColorX2.value, in tangentPointColorX.tangent, in tangentPointColorX2.tangent, 0f), context);
				return;
			}
			// At or past the last index (Count - 1), the node outputs the last point, with the
			// last segment's tangent at t = 1.
			if (a >= (float)(Operands.Count - 1))
			{
				TangentPointColorX tangentPointColorX3 = Operands.Evaluate(Operands.Count - 2, context);
				TangentPointColorX tangentPointColorX4 = Operands.Evaluate(Operands.Count - 1, context);
				Interpolated.Write(tangentPointColorX4.value, context);
				Tangent.Write(MathX.BezierTangent(in tangentPointColorX3.value, in tangentPointColorX4.value, in tangentPointColorX3.tangent, in tangentPointColorX4.tangent, 1f), context);
				return;
			}
			// Splits the parameter into segment and fraction. For example, with 4 operands and
			// Lerp 2.3, num is 2 and a becomes about 0.3, so operands 2 and 3 are blended 30% of
			// the way along.
			int num = (int)a;
			a -= (float)num;
			TangentPointColorX tangentPointColorX5 = Operands.Evaluate(num, context);
			TangentPointColorX tangentPointColorX6 = Operands.Evaluate(num + 1, context);
			Interpolated.Write(MathX.BezierCurve(in tangentPointColorX5.value, in tangentPointColorX6.value, in tangentPointColorX5.tangent, in tangentPointColorX6.tangent, a), context);
			Tangent.Write(MathX.BezierTangent(in tangentPointColorX5.value, in tangentPointColorX6.value, in tangentPointColorX5.tangent, in tangentPointColorX6.tangent, a), context);
		}
	}
}
