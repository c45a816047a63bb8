/*
 * Returns the colour on a cubic curve between two tangent points at parameter Lerp; unlike the
 * Bezier node it yields only the value, not a tangent.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cubic Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CubicLerp")]
	public class CubicLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<TangentPointColorX> From;

		public ValueArgument<TangentPointColorX> To;

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			// Indices 0, 1 and 2 read From, To and Lerp in declaration order.
			TangentPointColorX tangentPointColorX = ExecutionContextExtensions.ReadValue<TangentPointColorX>(0, context);
			TangentPointColorX tangentPointColorX2 = ExecutionContextExtensions.ReadValue<TangentPointColorX>(1, context);
			float value = ExecutionContextExtensions.ReadValue<float>(2, context);
			// Arguments are interleaved as value, tangent, value, tangent, unlike
			// MathX.BezierCurve, which takes both values before both tangents.
			return MathX.CubicLerp(in tangentPointColorX.value, in tangentPointColorX.tangent, in tangentPointColorX2.value, in tangentPointColorX2.tangent, value);
		}
	}
}
