/*
 * Extracts the per-axis scale of a float4x4 as a float3 by evaluating A and returning its
 * DecomposedScale property.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedScale")]
public class Decomposed_Scale_Float4x4 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float4x4> A;

	protected override float3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).DecomposedScale;
	}
}
