/*
 * Core.Math.PingPong overload pairing a colour N with a scalar float Length, computed by
 * MathX.PingPongSafe.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<float> Length;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			// Only the colour is passed by ref and needs a local; the float Length is read inline
			// at index 1.
			return MathX.PingPongSafe(ref value, ExecutionContextExtensions.ReadValue<float>(1, context));
		}
	}
}
