/*
 * Node dividing the scalar ulong A by the ulong4 B through the scalar-first / overload on ulong4.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("÷", true, false, "")]
[NodeOverload("Core.Operators.Div")]
public class Div_Ulong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong> A;

	public ValueArgument<ulong4> B;

	public static ulong ADefault => 1uL;

	/// <summary>
	/// Both defaults are built from 1, so the default divisor One has no zero component.
	/// </summary>
	public static ulong4 BDefault => ulong4.One;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
