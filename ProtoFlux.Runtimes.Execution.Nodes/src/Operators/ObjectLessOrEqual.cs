/*
 * Node that reads two object arguments, A and B, and returns the boolean from
 * Coder<T>.LessOrEqual, with A as the left operand and B as the right.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("≤", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.LessOrEqual")]
    public class ObjectLessOrEqual<T> : ValueFunctionNode<ExecutionContext, bool>
    {
        /// <summary>
        /// String is rejected even when its Coder reports comparison support; any other comparable
        /// T passes.
        /// </summary>
        public static bool IsValidGenericType => typeof(T) != typeof(string) && Coder<T>.SupportsComparison;

		public ObjectArgument<T> A;

		public ObjectArgument<T> B;

		protected override bool Compute(ExecutionContext context)
		{
			T val1 = 0.ReadObject<T>(context);
			T val2 = 1.ReadObject<T>(context);
			return Coder<T>.LessOrEqual(val1, val2);
		}
    }
}
