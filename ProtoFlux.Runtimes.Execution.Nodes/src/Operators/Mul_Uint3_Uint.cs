/*
 * Multiplies uint3 A by uint B with the uint3-by-uint * overload. Both defaults are one, so a node
 * with unset inputs computes One * 1.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Uint3_Uint : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint> B;

	public static uint3 ADefault => uint3.One;

	public static uint BDefault => 1u;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
