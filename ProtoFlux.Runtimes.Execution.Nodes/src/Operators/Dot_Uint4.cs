/*
 * Vector nodes for uint4 that convert both inputs to float4 and pass them to MathX, Dot returning
 * the dot product and Angle the angle between the two.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Dot")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeCategory("Operators/Vectors")]
public class Dot_Uint4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override float Compute(ExecutionContext context)
	{
		// Because the values are converted to float4 first, components above 16,777,216 (2^24) are
		// rounded to the nearest representable float before the math runs.
		float4 a = A.ReadValue(context);
		float4 b = B.ReadValue(context);
		return MathX.Dot(in a, in b);
	}
}
[NodeOverload("Core.Operators.Angle")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeCategory("Operators/Vectors")]
public class Angle_Uint4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint4> A;

	public ValueArgument<uint4> B;

	protected override float Compute(ExecutionContext context)
	{
		float4 a = A.ReadValue(context);
		float4 b = B.ReadValue(context);
		return MathX.Angle(in a, in b);
	}
}
