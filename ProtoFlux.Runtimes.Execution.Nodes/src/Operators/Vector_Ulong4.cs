/*
 * Vector-measure nodes for ulong4 that each return a float. Magnitude and SqrMagnitude read the
 * matching properties of the input, while Dot and Angle first convert both inputs to float4 and
 * pass them to MathX.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true, false, "")]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Ulong4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong4> A;

	protected override float Compute(ExecutionContext context)
	{
		return A.ReadValue(context).Magnitude;
	}
}
[NodeOverload("Core.Operators.SqrMagnitude")]
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true, false, "")]
public class SqrMagnitude_Ulong4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong4> A;

	protected override float Compute(ExecutionContext context)
	{
		// The result is returned as a float, so squared lengths past 2^24 can no longer be told
		// apart from their neighbours.
		return A.ReadValue(context).SqrMagnitude;
	}
}
[NodeOverload("Core.Operators.Dot")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeCategory("Operators/Vectors")]
public class Dot_Ulong4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override float Compute(ExecutionContext context)
	{
		// A float keeps only 24 bits of precision, so ulong components larger than 2^24 are
		// rounded here before the dot product is taken.
		float4 a = A.ReadValue(context);
		float4 b = B.ReadValue(context);
		return MathX.Dot(in a, in b);
	}
}
[NodeOverload("Core.Operators.Angle")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeCategory("Operators/Vectors")]
public class Angle_Ulong4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong4> B;

	protected override float Compute(ExecutionContext context)
	{
		float4 a = A.ReadValue(context);
		float4 b = B.ReadValue(context);
		return MathX.Angle(in a, in b);
	}
}
