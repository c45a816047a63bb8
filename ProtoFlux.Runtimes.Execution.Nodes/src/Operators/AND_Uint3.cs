/*
 * Two-input node that returns A & B using the & operator of uint3. Both inputs expose MaxValue as
 * their default through ADefault and BDefault.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint3> A;

	public ValueArgument<uint3> B;

	public static uint3 ADefault => uint3.MaxValue;

	public static uint3 BDefault => uint3.MaxValue;

	protected override uint3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) & B.Evaluate(context);
	}
}
