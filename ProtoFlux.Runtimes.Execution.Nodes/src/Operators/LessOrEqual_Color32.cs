/*
 * Compares two color32 values with <=, evaluating A before B, and returns a bool4 of four
 * booleans. The class also carries an OldTypeName attribute that names SmallerOrEqual_Color32.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≤", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Color32", null)]
public class LessOrEqual_Color32 : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<color32> A;

	public ValueArgument<color32> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) <= B.Evaluate(context);
	}
}
