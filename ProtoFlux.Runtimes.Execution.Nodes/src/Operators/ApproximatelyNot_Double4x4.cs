/*
 * Node that outputs true when two double4x4 matrices are not approximately equal: it evaluates A,
 * B and Epsilon, then negates what MathX.Approximately returns for them.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("!≈")]
	[NodeOverload("Core.Operators.ApproximatelyNot")]
	public class ApproximatelyNot_Double4x4 : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<double4x4> A;
		public ValueArgument<double4x4> B;
		public ValueArgument<double> Epsilon;

		/// <summary>
		/// 1E-06f is a float literal, and it is widened to double here.
		/// </summary>
		public static double EpsilonDefault => 1E-06f;

		protected override bool Compute(ExecutionContext context)
		{
			double4x4 value = A.Evaluate(context);
			double4x4 value2 = B.Evaluate(context);
			double epsilon = Epsilon.Evaluate(context);
			return !MathX.Approximately(in value, in value2, epsilon);
		}
	}
}
