/*
 * Returns the float Magnitude property of the uint3 input A, which is read once per computation.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Uint3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint3> A;

	protected override float Compute(ExecutionContext context)
	{
		return A.ReadValue(context).Magnitude;
	}
}
