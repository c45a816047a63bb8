/*
 * Returns the length of vector A from float3.Magnitude. For example, (3,4,0) gives 5.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("|V|", true)]
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Float3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3> A;

	protected override float Compute(ExecutionContext context)
	{
		return context.ReadValue(A).Magnitude;
	}
}
