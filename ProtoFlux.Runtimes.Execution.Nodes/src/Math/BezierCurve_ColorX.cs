/*
 * Evaluates one cubic Bezier segment between two tangent points at a float parameter. It writes
 * both the interpolated colour and the curve's tangent, so it is a void node whose two outputs are
 * filled in a single ComputeOutputs pass, rather than a function returning one value.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Bezier Curve")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.BezierCurve")]
	public class BezierCurve_ColorX : VoidNode<ExecutionContext>
	{
		public ValueArgument<TangentPointColorX> From;

		public ValueArgument<TangentPointColorX> To;

		public ValueArgument<float> Lerp;

		public readonly ValueOutput<colorX> Interpolated;

		public readonly ValueOutput<colorX> Tangent;

		public BezierCurve_ColorX()
		{
			Interpolated = new ValueOutput<colorX>(this);
			Tangent = new ValueOutput<colorX>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			TangentPointColorX tangentPointColorX = ExecutionContextExtensions.ReadValue<TangentPointColorX>(0, context);
			TangentPointColorX tangentPointColorX2 = ExecutionContextExtensions.ReadValue<TangentPointColorX>(1, context);
			float value = ExecutionContextExtensions.ReadValue<float>(2, context);
			// MathX.BezierCurve and BezierTangent take both values first and then both tangents,
			// while the CubicLerp calls in this namespace interleave them, so keep this order when
			// editing.
			Interpolated.Write(MathX.BezierCurve(in tangentPointColorX.value, in tangentPointColorX2.value, in tangentPointColorX.tangent, in tangentPointColorX2.tangent, value), context);
			Tangent.Write(MathX.BezierTangent(in tangentPointColorX.value, in tangentPointColorX2.value, in tangentPointColorX.tangent, in tangentPointColorX2.tangent, value), context);
		}
	}
}
