/*
 * Value node that multiplies float A by float2 B with the library's scalar-by-vector operator, and
 * it declares defaults for both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("×", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Mul")]
public class Mul_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float> A;

	public ValueArgument<float2> B;

	/// <summary>
	/// A defaults to 1, the factor that leaves B unchanged.
	/// </summary>
	public static float ADefault => 1f;

	public static float2 BDefault => float2.One;

	protected override float2 Compute(ExecutionContext context)
	{
		// The scalar is on the left, so A is evaluated first.
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
