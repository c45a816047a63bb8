/*
 * Tests whether a colour lies between Min and Max, producing a bool.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Is Between")]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_ColorX : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<colorX> Value;

		public ValueArgument<colorX> Min;

		public ValueArgument<colorX> Max;

		protected override bool Compute(ExecutionContext context)
		{
			colorX value = ExecutionContextExtensions.ReadValue<colorX>(0, context);
			colorX value2 = ExecutionContextExtensions.ReadValue<colorX>(1, context);
			colorX value3 = ExecutionContextExtensions.ReadValue<colorX>(2, context);
			// MathX.IsBetween takes its arguments by ref, which needs assignable variables, so
			// each read is stored in a local first; the call order value, min, max matches indices
			// 0 to 2.
			return MathX.IsBetween(ref value, ref value2, ref value3);
		}
	}
}
