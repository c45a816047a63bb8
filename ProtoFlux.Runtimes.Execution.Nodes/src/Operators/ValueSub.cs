/*
 * Subtracts B from A through Coder<T>.Sub, evaluating A first.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeName("-", true)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.Sub")]
public class ValueSub<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public ValueArgument<T> A;

	public ValueArgument<T> B;

	/// <summary>
	/// Subtraction reuses the SupportsAddSub check, so the types it accepts match those of the add
	/// node.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.SupportsAddSub;

	/// <summary>
	/// Both defaults are Coder&lt;T&gt;.Default, the same as in the add node.
	/// </summary>
	public static T ADefault => Coder<T>.Default;

	public static T BDefault => Coder<T>.Default;

	protected override T Compute(ExecutionContext context)
	{
		return Coder<T>.Sub(A.Evaluate(context), B.Evaluate(context));
	}
}
