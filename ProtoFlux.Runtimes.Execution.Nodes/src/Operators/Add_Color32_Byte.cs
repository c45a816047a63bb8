/*
 * Adds a color32 A to a byte B, with the operand order swapped from the byte-first add node. It
 * evaluates A before B and returns the color32 result of +.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Color32_Byte : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<color32> A;

	public ValueArgument<byte> B;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
