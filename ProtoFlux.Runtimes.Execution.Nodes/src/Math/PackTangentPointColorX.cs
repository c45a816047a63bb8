/*
 * Combines a colour and its tangent into one TangentPointColorX, the input type for the Bezier and
 * cubic interpolation nodes.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math/Trigonometry")]
	[NodeName("Pack Tangent Point")]
	[NodeOverload("Core.Math.PackTangentPoint")]
	public class PackTangentPointColorX : ValueFunctionNode<ExecutionContext, TangentPointColorX>
	{
		public ValueArgument<colorX> Value;

		public ValueArgument<colorX> Tangent;

		protected override TangentPointColorX Compute(ExecutionContext context)
		{
			// Index 0 becomes the value and index 1 the tangent, matching the constructor's
			// parameter order.
			return new TangentPointColorX(ExecutionContextExtensions.ReadValue<colorX>(0, context), ExecutionContextExtensions.ReadValue<colorX>(1, context));
		}
	}
}
