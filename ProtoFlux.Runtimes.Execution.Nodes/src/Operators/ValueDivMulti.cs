/*
 * Node that divides a variable-length list of inputs from left to right, starting from the first
 * input, and returns the quotient; it accepts only types with division support.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("÷")]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.DivMulti")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueDivMulti<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
    {
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsDiv)
				{
					return false;
				}
				return true;
			}
		}

		public readonly ValueArgumentList<T> Inputs = new ValueArgumentList<T>();

		public static T InputsDefault => Coder<T>.Identity;

		protected override T Compute(ExecutionContext context)
		{
			// With no inputs the node returns Coder<T>.Default without reading anything.
			if (Inputs.Count == 0)
			{
				return Coder<T>.Default;
			}
			T val1 = this.Inputs.ReadValue<T>(0, context);
			for (int index = 1; index < Inputs.Count; ++index)
			{
				T val2 = this.Inputs.ReadValue<T>(index, context);
				// If Coder<T>.CanDivide rejects a pair, the whole result becomes default(T) and
				// the remaining inputs are not read; otherwise 12, 3, 2 gives 4 and then 2.
				if (Coder<T>.CanDivide(val1, val2))
				{
					val1 = Coder<T>.Div(val1, val2);
				} else
				{
					return default(T);
				}
			}
            return val1;
		}
    }
}
