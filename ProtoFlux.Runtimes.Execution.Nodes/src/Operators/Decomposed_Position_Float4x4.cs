/*
 * Reads the translation part of a float4x4 by evaluating A and returning its DecomposedPosition
 * property as a float3.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedPosition")]
public class Decomposed_Position_Float4x4 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float4x4> A;

	protected override float3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).DecomposedPosition;
	}
}
