/*
 * Blends two colours with a cosine-eased weight instead of a straight-line one.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Cosine Lerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.CosineLerp")]
	public class CosineLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> A;

		public ValueArgument<colorX> B;

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			// Lerp is remapped through half a cosine wave: 0 gives 0, 0.5 gives 0.5 and 1 gives 1.
			// It is not clamped, so out-of-range values fold back, and 2 gives 0.
			float num = (1f - MathX.Cos(Lerp.ReadValue(context) * 3.1415927f)) / 2f;
			return A.ReadValue(context) * (1f - num) + B.ReadValue(context) * num;
		}
	}
}
