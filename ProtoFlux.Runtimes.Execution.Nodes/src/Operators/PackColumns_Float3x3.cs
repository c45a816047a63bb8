/*
 * Assembles a float3x3 from three float3 inputs by handing them to float3x3.FromColumns. This node
 * builds the matrix that the Unpack Columns node splits.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Columns")]
[NodeOverload("Core.Operators.PackColumns")]
public class PackColumns_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3> Column0;

	public ValueArgument<float3> Column1;

	public ValueArgument<float3> Column2;

	protected override float3x3 Compute(ExecutionContext context)
	{
		// The vectors are passed in input order 0, 1 and 2, so Column0 is the first argument to
		// FromColumns.
		return float3x3.FromColumns(ExecutionContextExtensions.ReadValue<float3>(0, context), ExecutionContextExtensions.ReadValue<float3>(1, context), ExecutionContextExtensions.ReadValue<float3>(2, context));
	}
}
