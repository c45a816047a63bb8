/*
 * Computes the remainder of two T values. Before calling Coder<T>.Mod it applies the same
 * Coder<T>.CanDivide check as the divide node.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeCategory("Operators")]
[NodeName("%", true)]
[NodeOverloadAttribute("Core.Operators.Mod")]
public class ValueMod<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueArgument<T> A;

	public ValueArgument<T> B;

	public static bool IsValidGenericType => Coder<T>.SupportsMod;

	/// <summary>
	/// Both defaults are Coder&lt;T&gt;.Default, whereas the divide node uses Identity.
	/// </summary>
	public static T ADefault => Coder<T>.Default;

	public static T BDefault => Coder<T>.Default;

	protected override T Compute(ExecutionContext context)
	{
		T t = A.Evaluate(context);
		T val = B.Evaluate(context);
		// A pair that CanDivide rejects yields default(T), and Mod is skipped. Both inputs are
		// still evaluated before the check.
		if (!Coder<T>.CanDivide(t, val))
		{
			return default(T);
		}
		return Coder<T>.Mod(t, val);
	}
}
