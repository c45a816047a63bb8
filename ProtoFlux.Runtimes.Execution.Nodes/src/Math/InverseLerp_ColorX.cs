/*
 * Finds where Value lies between From and To using MathX.InverseLerp, and returns the result as a
 * colorX rather than a single float.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math/Interpolation")]
	[NodeName("Inverse Lerp")]
	[NodeOverload("Core.Math.InverseLerp")]
	public class InverseLerp_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> From;

		public ValueArgument<colorX> To;

		public ValueArgument<colorX> Value;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX b = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// Read order 0, 1, 2 maps onto the call order from, to, value; since all three share a
			// type, swapping From and Value would silently change the result.
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(2, context);
			return MathX.InverseLerp(in value, in b, in value2);
		}
	}
}
