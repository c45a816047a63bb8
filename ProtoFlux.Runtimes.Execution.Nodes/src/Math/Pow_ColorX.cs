/*
 * Raises colour N to colour Power through MathX.Pow; this is the all-colour member of the
 * Core.Math.Pow overload set.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("n<sup>y")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Pow")]
	public class Pow_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<colorX> Power;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// Both operands are passed by ref, so each is read into a local first.
			return MathX.Pow(ref value, ref value2);
		}
	}
}
