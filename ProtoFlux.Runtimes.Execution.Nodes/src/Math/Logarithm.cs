/*
 * Three LogN nodes that share the Core.Math.LogN overload group. They cover a vector value with a
 * vector base, a vector value with a scalar base, and a scalar value with a vector base. Each
 * returns double4 from the matching MathX.Log overload, and only the first carries a node name.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Log<sub>N", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> N;

		public ValueArgument<double4> Base;


		protected override double4 Compute(ExecutionContext context)
		{
			double4 value = N.Evaluate(context);
			double4 value2 = Base.Evaluate(context);
			return MathX.Log(ref value, ref value2);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_Double4_Double : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double4> N;

		public ValueArgument<double> Base;

		protected override double4 Compute(ExecutionContext context)
		{
			double4 value = N.Evaluate(context);
			double value2 = Base.Evaluate(context);
			// Only the double4 operand is passed by ref; the scalar base goes by value.
			return MathX.Log(ref value, value2);
		}
	}
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.LogN")]
	public class LogN_Double_Double4 : ValueFunctionNode<ExecutionContext, double4>
	{
		public ValueArgument<double> N;

		public ValueArgument<double4> Base;

		protected override double4 Compute(ExecutionContext context)
		{
			double value = N.Evaluate(context);
			double4 value2 = Base.Evaluate(context);
			// Here the scalar N goes by value and the double4 base goes by ref.
			return MathX.Log(value, ref value2);
		}
	}
}
