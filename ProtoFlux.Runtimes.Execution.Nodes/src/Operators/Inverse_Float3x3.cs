/*
 * Outputs the Inverse property of the input float3x3. Whatever that property yields, including for
 * a matrix whose determinant is zero, is passed on unchanged.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("M<sup>-1</sup><br><size=25%>(inverse)", true)]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Inverse")]
public class Inverse_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3x3> A;

	protected override float3x3 Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context).Inverse;
	}
}
