/*
 * Core.Math.PingPong overload with a scalar float N and a colour Length, still producing a colour.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<float> N;

		public ValueArgument<colorX> Length;

		protected override colorX Compute(ExecutionContext context)
		{
			float num = ExecutionContextExtensions.ReadValue<float>(0, context);
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// The float goes by value and the colour Length by ref, the reverse of the
			// colour-float overload.
			return MathX.PingPongSafe(num, ref value);
		}
	}
}
