/*
 * Vector nodes that reduce int4 inputs to a single float: length, squared length, dot product and
 * angle. Each node pulls its inputs through Evaluate on the given context and returns the result
 * from Compute. The two-input nodes first widen both int4 values to float4 and do the math there.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Int4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<int4> A;

	protected override float Compute(ExecutionContext context)
	{
		int4 value = A.Evaluate(context);
		return value.Magnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Int4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<int4> A;

	protected override float Compute(ExecutionContext context)
	{
		int4 value = A.Evaluate(context);
		return value.SqrMagnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Int4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override float Compute(ExecutionContext context)
	{
		int4 a = A.Evaluate(context);
		// Both operands are widened to float4 before Dot, so the products and their sum are taken
		// in float, not in int.
		float4 v = a;
		int4 a2 = B.Evaluate(context);
		float4 b = a2;
		return v.Dot(b);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Int4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<int4> A;

	public ValueArgument<int4> B;

	protected override float Compute(ExecutionContext context)
	{
		int4 a = A.Evaluate(context);
		float4 v = a;
		int4 a2 = B.Evaluate(context);
		float4 b = a2;
		// The angle is taken between the widened float4 vectors, with A evaluated before B.
		return v.Angle(b);
	}
}
