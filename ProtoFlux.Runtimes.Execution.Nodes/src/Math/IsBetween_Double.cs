/*
 * Node that returns MathX.IsBetween for Value against the Min and Max bounds as a bool.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Is Between", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.IsBetween")]
public class IsBetween_Double : ValueFunctionNode<ExecutionContext, bool>
{
	public ValueArgument<double> Value;

	public ValueArgument<double> Min;

	public ValueArgument<double> Max;

	protected override bool Compute(ExecutionContext context)
	{
		// Arguments are passed as value, minimum, maximum, in that order.
		return MathX.IsBetween(Value.Evaluate(context), Min.Evaluate(context), Max.Evaluate(context));
	}
}
