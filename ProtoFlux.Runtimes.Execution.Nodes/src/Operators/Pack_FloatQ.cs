/*
 * Node that builds a floatQ directly from the four float components X, Y, Z and W, passed in that
 * order to the floatQ constructor. The node does not normalize them itself.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeOverload("Core.Operators.Pack4")]
	[NodeCategory("Operators/Packing")]
	[NodeName("Pack xyzw")]
	public class Pack_FloatQ : ValueFunctionNode<ExecutionContext, floatQ>
	{
		public ValueArgument<float> X;
		public ValueArgument<float> Y;
		public ValueArgument<float> Z;
		public ValueArgument<float> W;

		protected override floatQ Compute(ExecutionContext context)
		{
			return new floatQ(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context), W.Evaluate(context));
		}
	}
}
