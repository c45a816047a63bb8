/*
 * Compares two colorX values with <=, evaluating A before B, and returns a bool4 of four booleans.
 * An OldTypeName attribute on the class names SmallerOrEqual_ColorX.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≤", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_ColorX", null)]
public class LessOrEqual_ColorX : ValueFunctionNode<ExecutionContext, bool4>
{
	public ValueArgument<colorX> A;

	public ValueArgument<colorX> B;

	protected override bool4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) <= B.Evaluate(context);
	}
}
