/*
 * Divides two values of an unmanaged type T. Both operands are evaluated first, and then
 * Coder<T>.CanDivide decides whether Coder<T>.Div runs at all.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverloadAttribute("Core.Operators.Div")]
public class ValueDiv<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueArgument<T> A;

	public ValueArgument<T> B;

	public static bool IsValidGenericType => Coder<T>.SupportsDiv;

	/// <summary>
	/// Both defaults are Coder&lt;T&gt;.Identity, whereas the add and subtract nodes use
	/// Coder&lt;T&gt;.Default.
	/// </summary>
	public static T ADefault => Coder<T>.Identity;

	public static T BDefault => Coder<T>.Identity;

	protected override T Compute(ExecutionContext context)
	{
		T t = A.Evaluate(context);
		T val = B.Evaluate(context);
		// When CanDivide rejects the pair, the node returns default(T) and Div is never called.
		if (!Coder<T>.CanDivide(t, val))
		{
			return default(T);
		}
		return Coder<T>.Div(t, val);
	}
}
