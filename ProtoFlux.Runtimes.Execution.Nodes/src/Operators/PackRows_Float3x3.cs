/*
 * Assembles a float3x3 by passing three float3 inputs, Row0 to Row2, straight to the float3x3
 * constructor. Pack Columns goes through FromColumns instead.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Rows")]
[NodeOverload("Core.Operators.PackRows")]
public class PackRows_Float3x3 : ValueFunctionNode<ExecutionContext, float3x3>
{
	public ValueArgument<float3> Row0;

	public ValueArgument<float3> Row1;

	public ValueArgument<float3> Row2;

	protected override float3x3 Compute(ExecutionContext context)
	{
		// The inputs go to the constructor in order 0, 1 and 2, so Row0 is its first argument.
		return new float3x3(ExecutionContextExtensions.ReadValue<float3>(0, context), ExecutionContextExtensions.ReadValue<float3>(1, context), ExecutionContextExtensions.ReadValue<float3>(2, context));
	}
}
