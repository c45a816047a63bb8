/*
 * Node multiplying the ulong4 A by the scalar ulong B through the ulong4 * overload for a vector
 * and a scalar.
 */
using Elements.Core;
using ProtoFlux.Core;
namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("×", true, false, "")]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Ulong4_Ulong : ValueFunctionNode<ExecutionContext, ulong4>
{
	public ValueArgument<ulong4> A;

	public ValueArgument<ulong> B;

	/// <summary>
	/// Both defaults are built from 1, the multiplicative identity.
	/// </summary>
	public static ulong4 ADefault => ulong4.One;

	public static ulong BDefault => 1uL;

	protected override ulong4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
