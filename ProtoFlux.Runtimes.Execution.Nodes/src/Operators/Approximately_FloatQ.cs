/*
 * Node that outputs whether two floatQ values are approximately equal: it passes A, B and the
 * evaluated Epsilon to MathX.Approximately and returns that result unchanged.
 * ApproximatelyNot_FloatQ returns the opposite for the same inputs.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("≈")]
	[NodeOverload("Core.Operators.Approximately")]
	public class Approximately_FloatQ : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<floatQ> A;
		public ValueArgument<floatQ> B;
		public ValueArgument<float> Epsilon;

		public static float EpsilonDefault => 1E-06f;

		protected override bool Compute(ExecutionContext context)
		{
			floatQ value = A.Evaluate(context);
			floatQ value2 = B.Evaluate(context);
			float epsilon = Epsilon.Evaluate(context);
			return MathX.Approximately(in value, in value2, epsilon);
		}
	}
}
