/*
 * Subtracts a colorX B from a float A, evaluating A first, and returns a colorX. This node
 * declares no ADefault or BDefault.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<float> A;

	public ValueArgument<colorX> B;

	protected override colorX Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
