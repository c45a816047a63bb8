/*
 * Core.Math.LogN overload with a scalar float N and a colour Base, still producing a colour.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<float> N;

		public ValueArgument<colorX> Base;

		protected override colorX Compute(ExecutionContext context)
		{
			float num = ExecutionContextExtensions.ReadValue<float>(0, context);
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			// The colour base must be a local because it is passed by ref; the float goes by
			// value.
			return MathX.Log(num, ref value);
		}
	}
}
