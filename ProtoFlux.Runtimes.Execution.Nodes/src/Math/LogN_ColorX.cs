/*
 * Takes the logarithm of colour N in colour Base through MathX.Log; this is the all-colour member
 * of the Core.Math.LogN overload set.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Log<sub>N")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<colorX> Base;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// Both operands are passed by ref, so each is held in a local.
			return MathX.Log(ref value, ref value2);
		}
	}
}
