/*
 * Multiplies uint A by uint3 B with the matching * overload. Defaults of 1 and One mean a node
 * with unset inputs computes 1 * One.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Uint_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint> A;

	public ValueArgument<uint3> B;

	public static uint ADefault => 1u;

	public static uint3 BDefault => uint3.One;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
