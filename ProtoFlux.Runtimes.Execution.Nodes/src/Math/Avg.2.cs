/*
 * Nodes that average float3 values, one for exactly two inputs and one for a variable-length list
 * of operands. The list version sums the operands and divides by their count.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeName("Avg", false)]
[NodeOverloadAttribute("Core.Math.Avg")]
public class Avg_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 a = ExecutionContextExtensions.ReadValue<float3>(0, context);
		float3 b = ExecutionContextExtensions.ReadValue<float3>(1, context);
		return a.Average(ref b);
	}
}

[NodeCategory("Math")]
[NodeName("Avg", false)]
[NodeOverloadAttribute("Core.Math.AvgMulti")]
public class AvgMulti_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public readonly ValueArgumentList<float3> Operands;

	public AvgMulti_Float3()
	{
		Operands = new ValueArgumentList<float3>();
	}

	protected override float3 Compute(ExecutionContext context)
	{
		float3 num = float3.Zero;
		// Returning early means an empty list gives zero and never divides by a zero count.
		if (Operands.Count == 0)
		{
			return num;
		}
		for (int i = 0; i < Operands.Count; i++)
		{
			num += Operands.ReadValue(i, context);
		}
		// For example, (2,0,0) and (4,2,0) sum to (6,2,0), and dividing by 2 gives (3,1,0).
		return num / (float)Operands.Count;
	}
}
