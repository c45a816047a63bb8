/*
 * Adds two values of any unmanaged type T. It evaluates A and then B and passes both to
 * Coder<T>.Add.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Add")]
public class ValueAdd<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueArgument<T> A;

	public ValueArgument<T> B;

	/// <summary>
	/// Accepts only the types T for which Coder&lt;T&gt; reports SupportsAddSub. Both defaults are
	/// Coder&lt;T&gt;.Default.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.SupportsAddSub;

	public static T ADefault => Coder<T>.Default;

	public static T BDefault => Coder<T>.Default;

	protected override T Compute(ExecutionContext context)
	{
		return Coder<T>.Add(A.Evaluate(context), B.Evaluate(context));
	}
}
