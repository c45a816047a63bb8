/*
 * Node that subtracts Coder<T>.Identity from its single argument N and returns the difference; it
 * accepts only types whose Coder supports addition and subtraction.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("-1", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Dec")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueDec<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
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

		public ValueArgument<T> N;

		public static T NDefault => Coder<T>.Default;

		protected override T Compute(ExecutionContext context)
		{
			T val1 = 0.ReadValue<T>(context);
			// Identity is the value subtracted, so the result is N minus Identity, the reverse of
			// ValueInc, which adds the same value.
			return Coder<T>.Sub(val1, Coder<T>.Identity);
		}
    }
}
