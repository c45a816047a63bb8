/*
 * Compares A with B using float3's >= operator. The result is a bool3 with one flag per axis, not
 * a single bool, so its outputs connect to bool3 inputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≥", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Float3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) >= context.ReadValue(B);
	}
}
