/*
 * Value node that returns the float2 from MathX.Project with A as the first argument and B as the
 * second.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeOverloadAttribute("Core.Operators.Project")]
public class Project_Float2 : ValueFunctionNode<ExecutionContext, float2>
{
	public ValueArgument<float2> A;

	public ValueArgument<float2> B;

	protected override float2 Compute(ExecutionContext context)
	{
		// Indices 0 and 1 follow the declaration order of A and B, so swapping them changes which
		// vector is the projection target.
		return MathX.Project(0.ReadValue<float2>(context), 1.ReadValue<float2>(context));
	}
}
