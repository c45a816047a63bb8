/*
 * Node that returns the negation of its single value argument N through Coder<T>.Negate, and
 * accepts only types whose Coder reports negation support.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("-n", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Negate")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueNegate<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
    {
        public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.SupportsNegate)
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
			// N is the only argument, so index 0 reads it; the result has the same type T as the
			// input.
			T val1 = 0.ReadValue<T>(context);
			return Coder<T>.Negate(val1);
		}
    }
}
