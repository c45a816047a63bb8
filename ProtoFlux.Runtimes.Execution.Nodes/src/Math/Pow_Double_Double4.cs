/*
 * Pow overload that takes a scalar N and a double4 Power and returns double4 from MathX.Pow. The
 * power sits in a local because it is passed by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Pow")]
	public class Pow_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double> N;

		public ValueArgument<double4> Power;

		protected override double4 Compute(ExecutionContext context)
		{
			double value = N.Evaluate(context);
			double4 value2 = Power.Evaluate(context);
			return MathX.Pow(value, ref value2);
		}
	}
}
