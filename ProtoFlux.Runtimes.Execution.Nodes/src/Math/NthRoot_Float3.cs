/*
 * Computes the n-th root of a float3 by raising it to the power 1/N. For example, N=3 turns
 * (8,27,64) into about (2,3,4). An N of 0 makes the exponent positive infinity.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeCategory("Math")]
[NodeName("n√x", false)]
[NodeOverloadAttribute("Core.Math.NthRoot")]
public class NthRoot_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> Value;

	public ValueArgument<float> N;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 value = ExecutionContextExtensions.ReadValue<float3>(0, context);
		return value.Pow(1f / ExecutionContextExtensions.ReadValue<float>(1, context));
	}
}
