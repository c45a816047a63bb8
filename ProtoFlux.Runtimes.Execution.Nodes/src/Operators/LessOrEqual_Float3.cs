/*
 * Compares A with B using float3's <= operator and returns a bool3 with a flag per axis.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("≤", true)]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Float3", null)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_Float3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) <= context.ReadValue(B);
	}
}
