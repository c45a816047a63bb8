/*
 * Value node that divides float A by float2 B through the library's scalar-by-vector operator, and
 * it declares defaults for both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("÷", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float> A;

	public ValueArgument<float2> B;

	public static float ADefault => 1f;

	/// <summary>
	/// B defaults to float2.One, so a default divisor is nonzero in every component.
	/// </summary>
	public static float2 BDefault => float2.One;

	protected override float2 Compute(ExecutionContext context)
	{
		// The scalar is on the left, so A is evaluated first.
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
