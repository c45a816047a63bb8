/*
 * Graph nodes that sample Bezier segments defined by tangent points, and each computation writes
 * both a position output and a tangent output. The single node uses one start point and one end
 * point. The multi node walks an ordered list of points, where each adjacent pair forms a segment,
 * Lerp's integer part picks the segment and its fraction gives the position within it.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	/// <summary>
	/// Writes both outputs from ComputeOutputs, because as a VoidNode it has no single return
	/// value.
	/// </summary>
	[NodeName("Bezier Curve", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.BezierCurve")]
	public class BezierCurve_Double4 : VoidNode<ExecutionContext>
	{
		public ValueArgument<TangentPointDouble4> From;

		public ValueArgument<TangentPointDouble4> To;

		public ValueArgument<float> Lerp;

		public readonly ValueOutput<double4> Interpolated;

		public readonly ValueOutput<double4> Tangent;

		protected override void ComputeOutputs(ExecutionContext context)
		{
			TangentPointDouble4 tangentPointDouble = From.Evaluate(context);
			TangentPointDouble4 tangentPointDouble2 = To.Evaluate(context);
			Interpolated.Write(MathX.BezierCurve(tangentPointDouble.value, tangentPointDouble2.value, tangentPointDouble.tangent, tangentPointDouble2.tangent, Lerp.Evaluate(context)), context);
			Tangent.Write(MathX.BezierTangent(tangentPointDouble.value, tangentPointDouble2.value, tangentPointDouble.tangent, tangentPointDouble2.tangent, Lerp.Evaluate(context)), context);
		}

		public BezierCurve_Double4()
		{
			// The outputs are readonly, so they can only be created here, and each one receives
			// this node.
			Interpolated = new ValueOutput<double4>(this);
			Tangent = new ValueOutput<double4>(this);
		}
	}
	[NodeName("Bezier Curve", false)]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.MultiBezierCurve")]
	public class MultiBezierCurve_Double4 : VoidNode<ExecutionContext>
	{
		public readonly ValueInputList<TangentPointDouble4> Operands = new ValueInputList<TangentPointDouble4>();

		public ValueArgument<float> Lerp;

		public readonly ValueOutput<double4> Interpolated;

		public readonly ValueOutput<double4> Tangent;

		protected override void ComputeOutputs(ExecutionContext context)
		{
			// An empty list writes zero to both outputs without reading any point.
			if (Operands.Count == 0)
			{
				Interpolated.Write(default(double4), context);
				Tangent.Write(default(double4), context);
				return;
			}
			float num = Lerp.Evaluate(context);
			// NaN fails both range checks below, so it is handled first and written to both
			// outputs as NaN.
			if (float.IsNaN(num))
			{
				Interpolated.Write(double4.NaN, context);
				Tangent.Write(double4.NaN, context);
				return;
			}
			// At or before the start, the position is exactly the first point and the tangent is
			// taken at t = 0 of the first segment.
			if (num <= 0f)
			{
				TangentPointDouble4 tangentPointDouble = Operands.Evaluate(0, context, default(TangentPointDouble4));
				TangentPointDouble4 tangentPointDouble2 = Operands.Evaluate(1, context, default(TangentPointDouble4));
				Interpolated.Write(tangentPointDouble.value, context);
				Tangent.Write(MathX.BezierTangent(tangentPointDouble.value, tangentPointDouble2.value, tangentPointDouble.tangent, tangentPointDouble2.tangent, 0f), context);
				return;
			}
			// At or past the last index, the position is the last point and the tangent is taken
			// at t = 1 of the final segment.
			if (num >= (float)(Operands.Count - 1))
			{
				TangentPointDouble4 tangentPointDouble3 = Operands.Evaluate(Operands.Count - 2, context, default(TangentPointDouble4));
				TangentPointDouble4 tangentPointDouble4 = Operands.Evaluate(Operands.Count - 1, context, default(TangentPointDouble4));
				Interpolated.Write(tangentPointDouble4.value, context);
				Tangent.Write(MathX.BezierTangent(tangentPointDouble3.value, tangentPointDouble4.value, tangentPointDouble3.tangent, tangentPointDouble4.tangent, 1f), context);
				return;
			}
			// Otherwise the integer part picks the segment and the fraction is its local t: lerp
			// 2.25 with four points uses points 2 and 3 at t = 0.25.
			int num2 = (int)num;
			num -= (float)num2;
			TangentPointDouble4 tangentPointDouble5 = Operands.Evaluate(num2, context, default(TangentPointDouble4));
			TangentPointDouble4 tangentPointDouble6 = Operands.Evaluate(num2 + 1, context, default(TangentPointDouble4));
			Interpolated.Write(MathX.BezierCurve(tangentPointDouble5.value, tangentPointDouble6.value, tangentPointDouble5.tangent, tangentPointDouble6.tangent, num), context);
			Tangent.Write(MathX.BezierTangent(tangentPointDouble5.value, tangentPointDouble6.value, tangentPointDouble5.tangent, tangentPointDouble6.tangent, num), context);
		}

		public MultiBezierCurve_Double4()
		{
			Interpolated = new ValueOutput<double4>(this);
			Tangent = new ValueOutput<double4>(this);
		}
	}
}
