/*
 * Subtracts a byte B from a color32 A, evaluating A first, and returns a color32. Unlike the
 * multiply and divide nodes, it declares no static defaults.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Color32_Byte : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<color32> A;

	public ValueArgument<byte> B;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
