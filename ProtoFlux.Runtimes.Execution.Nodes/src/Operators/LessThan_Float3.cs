/*
 * Compares A with B using float3's < operator and returns a bool3 holding one flag per axis, so it
 * does not collapse to a single bool.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("<", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Float3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<float3> A;

	public ValueArgument<float3> B;

	protected override bool3 Compute(ExecutionContext context)
	{
		return context.ReadValue(A) < context.ReadValue(B);
	}
}
