/*
 * Is Between node that reads a double4 value and its Min and Max bounds, then returns the single
 * bool from MathX.IsBetween. The bounds sit in locals because they are passed by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Is Between", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.IsBetween")]
	public class IsBetween_Double4 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<double4> Value;

		public ValueArgument<double4> Min;

		public ValueArgument<double4> Max;

		protected override bool Compute(ExecutionContext context)
		{
			double4 value = Value.Evaluate(context);
			double4 value2 = Min.Evaluate(context);
			double4 value3 = Max.Evaluate(context);
			return MathX.IsBetween(value, ref value2, ref value3);
		}
	}
}
