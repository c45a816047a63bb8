using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Returns the float SqrMagnitude property of the uint3 input A. It sits beside the Magnitude node
/// under Operators/Vectors.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Uint3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<uint3> A;

	protected override float Compute(ExecutionContext context)
	{
		return A.ReadValue(context).SqrMagnitude;
	}
}
