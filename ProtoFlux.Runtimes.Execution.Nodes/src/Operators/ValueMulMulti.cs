/*
 * Node that multiplies a variable-length list of inputs from left to right and returns the
 * product; it accepts any type whose Coder supports multiplication.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("×")]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.MulMulti")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueMulMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
    {
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsMul)
				{
					return false;
				}
				return true;
			}
		}

		public readonly ValueArgumentList<T> Inputs = new ValueArgumentList<T>();

		/// <summary>
		/// The per-entry default is Coder&lt;T&gt;.Identity, the same value that ValueDivMulti uses
		/// for its list.
		/// </summary>
		public static T InputsDefault => Coder<T>.Identity;

		protected override T Compute(ExecutionContext context)
		{
			// An empty list returns Coder<T>.Default, and a single input is returned unchanged.
			if (Inputs.Count == 0)
			{
				return Coder<T>.Default;
			}
			T val1 = this.Inputs.ReadValue<T>(0, context);
			for (int index = 1; index < Inputs.Count; ++index)
			{
				// Each input is read and folded in order, so 2, 3, 4 gives 6 and then 24.
				val1 = Coder<T>.Mul(val1, this.Inputs.ReadValue<T>(index, context));
			}
            return val1;
		}
    }
}
