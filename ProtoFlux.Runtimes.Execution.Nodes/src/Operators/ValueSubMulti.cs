/*
 * Subtracts each later input from the first by folding left over the input list with Coder<T>.Sub.
 * It accepts the same types as the two-input subtract node.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
[NodeName("-", false)]
[NodeCategory("Operators")]
[NodeOverloadAttribute("Core.Operators.SubMulti")]
public class ValueSubMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
	public readonly ValueArgumentList<T> Inputs;

	public static bool IsValidGenericType => Coder<T>.SupportsAddSub;

	protected override T Compute(ExecutionContext context)
	{
		// An empty list yields Coder<T>.Default. A single input is returned unchanged, with no
		// call to Sub.
		if (Inputs.Count == 0)
		{
			return Coder<T>.Default;
		}
		T val = Inputs.Evaluate(context, 0);
		// Order matters here: for inputs 10, 3 and 2 the calls are Sub(Sub(10, 3), 2).
		for (int i = 1; i < Inputs.Count; i++)
		{
			val = Coder<T>.Sub(val, Inputs.Evaluate(context, i));
		}
		return val;
	}
}
