/*
 * Returns A scaled to unit length through float3.Normalized. For example, (0,3,4) has magnitude 5
 * and so gives (0,0.6,0.8).
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Normalize", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Normalized")]
public class Normalized_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A).Normalized;
	}
}
