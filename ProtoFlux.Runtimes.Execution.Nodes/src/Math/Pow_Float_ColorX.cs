/*
 * Core.Math.Pow overload raising a scalar float N to a colour Power, giving a colour.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Pow")]
	public class Pow_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<float> N;

		public ValueArgument<colorX> Power;

		protected override colorX Compute(ExecutionContext context)
		{
			float num = ExecutionContextExtensions.ReadValue<float>(0, context);
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// The base goes by value and the colour exponent by ref, mirroring the colour-float
			// overload.
			return MathX.Pow(num, ref value);
		}
	}
}
