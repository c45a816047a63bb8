/*
 * Sums a variable-length list of T inputs by folding left with Coder<T>.Add. It accepts the same
 * types as the two-input add node.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeName("+", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.AddMulti")]
public class ValueAddMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueArgumentList<T> Inputs;

	public static bool IsValidGenericType => Coder<T>.SupportsAddSub;

	protected override T Compute(ExecutionContext context)
	{
		// An empty list yields Coder<T>.Default. A single input is returned without any call to
		// Add.
		if (Inputs.Count == 0)
		{
			return Coder<T>.Default;
		}
		T val = Inputs.Evaluate(context, 0);
		// Inputs are evaluated one at a time in index order; for inputs a, b and c the result is
		// Add(Add(a, b), c).
		for (int i = 1; i < Inputs.Count; i++)
		{
			val = Coder<T>.Add(val, Inputs.Evaluate(context, i));
		}
		return val;
	}
}
