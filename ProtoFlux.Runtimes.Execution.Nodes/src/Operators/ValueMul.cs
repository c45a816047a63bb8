/*
 * Multiplies two T values through Coder<T>.Mul, evaluating A before B. Unlike the divide node, it
 * has no guard before the call.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeCategory("Operators")]
[NodeName("×", true)]
[NodeOverloadAttribute("Core.Operators.Mul")]
public class ValueMul<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueArgument<T> A;

	public ValueArgument<T> B;

	public static bool IsValidGenericType => Coder<T>.SupportsMul;

	/// <summary>
	/// Both defaults are Coder&lt;T&gt;.Identity, the same as in the divide node.
	/// </summary>
	public static T ADefault => Coder<T>.Identity;

	public static T BDefault => Coder<T>.Identity;

	protected override T Compute(ExecutionContext context)
	{
		return Coder<T>.Mul(A.Evaluate(context), B.Evaluate(context));
	}
}
