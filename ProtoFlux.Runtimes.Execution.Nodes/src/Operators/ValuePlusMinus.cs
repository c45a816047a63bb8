/*
 * Node with two value inputs and two outputs that writes Value + Offset to Plus and Value − Offset
 * to Minus in one evaluation, for types whose Coder supports addition and subtraction.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("±")]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.PlusMinus")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValuePlusMinus<T> : VoidNode<ExecutionContext> where T : unmanaged
    {
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsAddSub)
				{
					return false;
				}
				return true;
			}
		}

		public ValueArgument<T> Value;

		public ValueArgument<T> Offset;

		public readonly ValueOutput<T> Plus;

		public readonly ValueOutput<T> Minus;

		public static T PlusDefault => Coder<T>.Default;

		public static T MinusDefault => Coder<T>.Default;

		/// <summary>
		/// Both outputs are created bound to this node here, because readonly fields can only be
		/// assigned in a constructor or initializer.
		/// </summary>
		public ValuePlusMinus()
		{
			Plus = new ValueOutput<T>(this);
			Minus = new ValueOutput<T>(this);
		}

		protected override void ComputeOutputs(ExecutionContext context)
		{
			T val1 = 0.ReadValue<T>(context);
			T a = 1.ReadValue<T>(context);
			// Index 0 is Value and index 1 is Offset, so Value 5 with Offset 2 writes 7 to Plus
			// and 3 to Minus.
			this.Plus.Write<T>(Coder<T>.Add(val1, a), context);
			this.Minus.Write<T>(Coder<T>.Sub(val1, a), context);
		}
    }
}
