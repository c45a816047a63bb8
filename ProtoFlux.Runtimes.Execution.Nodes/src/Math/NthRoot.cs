/*
 * Defines float2 math nodes: an nth root, a two-input average, an average over a variable-length
 * operand list, and a call to MathX.Repeat with length 1. Each node reads its inputs from the
 * execution context inside Compute and returns one float2 result.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("n√x", false)]
[NodeOverload("Core.Math.NthRoot")]
[NodeCategory("Math")]
public class NthRoot_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> Value;
	public ValueArgument<float> N;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 value = Value.ReadValue(context);
		// The root is taken as a power: N = 2 gives exponent 0.5 and N = 4 gives 0.25, while N = 0
		// makes the float division yield infinity.
		return MathX.Pow(ref value, 1f / N.ReadValue(context));
	}
}

[NodeName("Avg", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Avg")]
public class Avg_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;
	public ValueArgument<float2> B;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 a = A.ReadValue(context);
		float2 b = B.ReadValue(context);
		return MathX.Average(ref a, ref b);
	}
}

[NodeName("Avg", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.AvgMulti")]
public class AvgMulti_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public readonly ValueArgumentList<float2> Operands = new();

	protected override float2 Compute(ExecutionContext context)
	{
		float2 num = float2.Zero;
		// An empty list returns zero instead of dividing by a count of zero.
		if (Operands.Count == 0)
		{
			return num;
		}
		for (int i = 0; i < Operands.Count; i++)
		{
			num += Operands.ReadValue(i, context);
		}
		// The sum is divided by the count: (1,2), (3,4) and (5,0) sum to (9,6) and average to
		// (3,2).
		return num / (float)Operands.Count;
	}
}

[NodeName("Repeat 01", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.Repeat01")]
public class Repeat01_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> Value;

	protected override float2 Compute(ExecutionContext context)
	{
		float2 value = Value.ReadValue(context);
		return MathX.Repeat(ref value, 1f);
	}
}
