/*
 * Core.Math.Pow overload raising a colour N to a scalar float Power.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Pow")]
	public class Pow_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<float> Power;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			// The colour base is passed by ref and needs a local; the float exponent at index 1 is
			// read inline.
			return MathX.Pow(ref value, ExecutionContextExtensions.ReadValue<float>(1, context));
		}
	}
}
