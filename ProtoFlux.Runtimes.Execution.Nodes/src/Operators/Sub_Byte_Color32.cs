/*
 * Subtracts a color32 B from a byte A, evaluating A first, and returns a color32. Unlike the
 * multiply and divide nodes, it declares no static defaults.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Byte_Color32 : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<byte> A;

	public ValueArgument<color32> B;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
