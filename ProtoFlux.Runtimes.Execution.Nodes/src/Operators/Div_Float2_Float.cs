/*
 * Value node that divides float2 A by float B through the library's vector-by-scalar operator, and
 * it declares defaults for both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;

	public ValueArgument<float> B;

	public static float2 ADefault => float2.One;

	/// <summary>
	/// B defaults to 1, the divisor that leaves A unchanged.
	/// </summary>
	public static float BDefault => 1f;

	protected override float2 Compute(ExecutionContext context)
	{
		// C# evaluates A before B, and a zero B follows the library's float division rules.
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
