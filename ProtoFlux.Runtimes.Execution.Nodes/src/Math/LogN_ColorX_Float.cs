/*
 * Core.Math.LogN overload taking a colour N and a scalar float Base.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
	{
		public ValueArgument<colorX> N;

		public ValueArgument<float> Base;

		protected override colorX Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			// Only the colour needs a local, since it alone is passed by ref; the float base is
			// passed by value straight from index 1.
			return MathX.Log(ref value, ExecutionContextExtensions.ReadValue<float>(1, context));
		}
	}
}
