/*
 * Node multiplying the scalar ulong A by the ulong4 B through the scalar-first * overload on
 * ulong4.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true, false, "")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Ulong_Ulong4 : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong> A;

	public ValueArgument<ulong4> B;

	/// <summary>
	/// Both defaults are built from 1, the multiplicative identity.
	/// </summary>
	public static ulong ADefault => 1uL;

	public static ulong4 BDefault => ulong4.One;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
