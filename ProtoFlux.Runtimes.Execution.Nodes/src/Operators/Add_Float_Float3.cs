/*
 * Returns the float A plus the float3 B. It shares the Add overload with Add_Float3_Float and
 * differs only in putting the scalar on the left side.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Float_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) + context.ReadValue(B);
	}
}
