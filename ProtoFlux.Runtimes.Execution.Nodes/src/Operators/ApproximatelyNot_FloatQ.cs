/*
 * Node that outputs true when two floatQ values are not approximately equal: it negates
 * MathX.Approximately on A and B, with the evaluated Epsilon as the tolerance.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators")]
	[NodeName("!≈")]
	[NodeOverload("Core.Operators.ApproximatelyNot")]
	public class ApproximatelyNot_FloatQ : ValueFunctionNode<ExecutionContext, bool>
	{
		public ValueArgument<floatQ> A;
		public ValueArgument<floatQ> B;
		public ValueArgument<float> Epsilon;

		public static float EpsilonDefault => 1E-06f;

		protected override bool Compute(ExecutionContext context)
		{
			// The inputs are evaluated in the order A, B, Epsilon, before any comparison is made.
			floatQ value = A.Evaluate(context);
			floatQ value2 = B.Evaluate(context);
			float epsilon = Epsilon.Evaluate(context);
			return !MathX.Approximately(in value, in value2, epsilon);
		}
	}
}
