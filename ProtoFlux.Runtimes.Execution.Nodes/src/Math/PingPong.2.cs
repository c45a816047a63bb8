/*
 * Ping Pong nodes for double4 in the Core.Math.PingPong overload group. They cover a vector with a
 * vector length, a vector with a scalar length, and a scalar with a vector length. Each forwards
 * to the matching MathX.PingPongSafe overload and returns double4, and only the first has a node
 * name.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Ping Pong", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> N;

		public ValueArgument<double4> Length;

		protected override double4 Compute(ExecutionContext context)
		{
			double4 value = N.Evaluate(context);
			double4 value2 = Length.Evaluate(context);
			return MathX.PingPongSafe(ref value, ref value2);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> N;

		public ValueArgument<double> Length;

		protected override double4 Compute(ExecutionContext context)
		{
			double4 value = N.Evaluate(context);
			double value2 = Length.Evaluate(context);
			// Only the double4 argument is passed by ref; the scalar length goes by value.
			return MathX.PingPongSafe(ref value, value2);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.PingPong")]
	public class PingPong_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double> N;

		public ValueArgument<double4> Length;

		protected override double4 Compute(ExecutionContext context)
		{
			double value = N.Evaluate(context);
			double4 value2 = Length.Evaluate(context);
			return MathX.PingPongSafe(value, ref value2);
		}
	}
}
