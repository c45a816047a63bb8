/*
 * Divides a byte A by a color32 B and returns the color32 result. A is evaluated first; the static
 * defaults give A as 1 and B as white.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_Byte_Color32 : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<byte> A;

	public ValueArgument<color32> B;

	public static byte ADefault => 1;

	public static color32 BDefault => color32.White;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
