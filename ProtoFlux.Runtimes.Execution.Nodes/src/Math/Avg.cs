/*
 * Two averaging nodes over doubles: one averages exactly two inputs through MathX.Average, and the
 * other sums a variable-length operand list and divides by its count.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System.Linq;
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
	[NodeName("Avg", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.Avg")]
	public class Avg_Double : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double> A;

		public ValueArgument<double> B;

		protected override double Compute(ExecutionContext context)
		{
			double a = A.ReadValue(context);
			double b = B.ReadValue(context);
			return MathX.Average(in a, in b);
		}
	}
	[NodeName("Avg", false)]
	[NodeCategory("Math")]
	[NodeOverload("Core.Math.AvgMulti")]
	public class AvgMulti_Double : ValueFunctionNode<ExecutionContext, double>
	{
		public readonly ValueArgumentList<double> Operands = new ValueArgumentList<double>();

		protected override double Compute(ExecutionContext context)
		{
			double num = 0.0;
			// An empty list returns 0.0 instead of computing 0.0 / 0.0, which would give NaN.
			if (Operands.Count == 0)
			{
				return num;
			}
			for (int i = 0; i < Operands.Count; i++)
			{
				num += Operands.ReadValue(i, context);
			}
			// Example: operands 2, 4 and 9 sum to 15, and 15 / 3 gives 5.
			return num / (double)Operands.Count;
		}
	}
}
