/*
 * Outputs the determinant of a float3x3 by reading its Determinant property. The result is a
 * float, so it keeps single precision throughout.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Determinant")]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Float3x3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3x3> A;

	protected override float Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context).Determinant;
	}
}
