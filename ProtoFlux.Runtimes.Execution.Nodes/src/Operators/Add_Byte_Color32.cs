/*
 * Adds a byte argument A to a color32 argument B. It evaluates A before B and returns the color32
 * produced by their + operator.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Byte_Color32 : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<byte> A;

	public ValueArgument<color32> B;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
