/*
 * Builds a float3 from the float inputs X, Y and Z, read in that order. For example, 1, 2 and 3
 * give (1,2,3), which Unpack_Float3 turns back into three separate float outputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack xyz", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> X;

	public ValueArgument<float> Y;

	public ValueArgument<float> Z;

	protected override float3 Compute(ExecutionContext context)
	{
		return new float3(context.ReadValue(X), context.ReadValue(Y), context.ReadValue(Z));
	}
}
