/*
 * Node that subtracts its argument X from Coder<T>.Identity and returns the difference, for any
 * type whose Coder supports addition and subtraction.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("1-n", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.OneMinus")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueOneMinus<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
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

		public ValueArgument<T> X;

		public static T XDefault => Coder<T>.Default;

		protected override T Compute(ExecutionContext context)
		{
			T val1 = 0.ReadValue<T>(context);
			// The operand order is the reverse of ValueDec: Identity is the value subtracted from,
			// so X is taken away from Identity rather than the other way round.
			return Coder<T>.Sub(Coder<T>.Identity, val1);
		}
    }
}
