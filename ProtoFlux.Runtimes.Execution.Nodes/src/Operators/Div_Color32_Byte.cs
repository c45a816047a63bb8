/*
 * Divides a color32 A by a byte B and returns the color32 result. A is evaluated first; the static
 * defaults give A as white and B as 1.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_Color32_Byte : ValueFunctionNode<ExecutionContext, color32>
{
	public ValueArgument<color32> A;

	public ValueArgument<byte> B;

	public static color32 ADefault => color32.White;

	public static byte BDefault => 1;

	protected override color32 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
