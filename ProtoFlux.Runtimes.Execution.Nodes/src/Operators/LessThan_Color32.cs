/*
 * Compares two color32 values with <, evaluating A first. The result is a bool4, four booleans
 * rather than a single bool.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverloadAttribute("Core.Operators.LessThan")]
public class LessThan_Color32 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<color32> A;

	public ValueArgument<color32> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) < B.Evaluate(context);
	}
}
