/*
 * Compares two color32 values with >, evaluating A first. The result is a bool4, four booleans
 * rather than a single bool.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName(">", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.GreaterThan")]
public class GreaterThan_Color32 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<color32> A;

	public ValueArgument<color32> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) > B.Evaluate(context);
	}
}
