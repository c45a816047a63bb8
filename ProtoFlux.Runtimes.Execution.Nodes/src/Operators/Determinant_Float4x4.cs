/*
 * Outputs the determinant of a float4x4 by evaluating A and returning its Determinant property as
 * a single float.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Determinant", false)]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Float4x4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4x4> A;

	protected override float Compute(ExecutionContext context)
	{
		return A.Evaluate(context).Determinant;
	}
}
