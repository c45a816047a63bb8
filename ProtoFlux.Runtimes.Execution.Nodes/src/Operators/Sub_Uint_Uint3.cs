using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Subtracts a uint3 B from a uint A through the uint-by-uint3 - overload and returns a uint3,
/// reading A before B.
/// </summary>
[NodeCategory("Operators")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Uint_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint> A;

	public ValueArgument<uint3> B;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
