/*
 * Runs MathX.PingPongSafe with colour N against colour Length; this is the all-colour member of
 * the Core.Math.PingPong overloads.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Ping Pong")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<colorX> Length;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// Both operands go by ref, so they are held in locals.
			return MathX.PingPongSafe(ref value, ref value2);
		}
	}
}
