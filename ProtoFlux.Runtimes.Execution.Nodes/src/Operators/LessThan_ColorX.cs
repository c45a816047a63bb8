/*
 * Compares two colorX values with <, evaluating A first. The result is a bool4, four booleans
 * rather than a single bool.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverloadAttribute("Core.Operators.LessThan")]
public class LessThan_ColorX : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<colorX> A;

	public ValueArgument<colorX> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) < B.Evaluate(context);
	}
}
