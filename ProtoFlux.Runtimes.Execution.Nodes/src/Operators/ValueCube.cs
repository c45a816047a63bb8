/*
 * Node that returns its single value argument N raised to the third power, computed with two
 * Coder<T> multiplications; only types whose Coder supports multiplication are accepted.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("n<sup>3</sup>", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Cube")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "color", "colorX")]
    public class ValueCube<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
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

		public ValueArgument<T> N;

		public static T NDefault => Coder<T>.Default;

		protected override T Compute(ExecutionContext context)
		{
			T val1 = 0.ReadValue<T>(context);
			// The product is grouped as (N·N)·N, so N = 3 gives 9 and then 27.
			return Coder<T>.Mul(Coder<T>.Mul(val1, val1), val1);
		}
    }
}
