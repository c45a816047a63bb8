/*
 * Returns MathX.Project of A with B passed as its "on" argument, so B is the target vector and A
 * the projected one. The class sets no NodeName attribute.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Project")]
public class Project_Float3 : ValueFunctionNode<ExecutionContext, float3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override float3 Compute(ExecutionContext context)
	{
		float3 b = context.ReadValue(A);
		float3 on = context.ReadValue(B);
		return MathX.Project(in b, in on);
	}
}
