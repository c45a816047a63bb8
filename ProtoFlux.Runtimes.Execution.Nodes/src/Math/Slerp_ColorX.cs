/*
 * Spherical interpolation between two colours at parameter Lerp through MathX.Slerp. It is the
 * single-pair counterpart of the list-based slerp node, without that node's clamping or NaN
 * handling.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Slerp")]
	[NodeCategory("Math/Interpolation")]
	[NodeOverload("Core.Math.Slerp")]
	public class Slerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> From;

		public ValueArgument<colorX> To;

		public ValueArgument<float> Lerp;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			float value3 = ExecutionContextExtensions.ReadValue<float>(2, context);
			// The parameter is passed straight through, so values outside 0 to 1 reach MathX.Slerp
			// unchanged.
			return MathX.Slerp(in value, in value2, value3);
		}
	}
}
