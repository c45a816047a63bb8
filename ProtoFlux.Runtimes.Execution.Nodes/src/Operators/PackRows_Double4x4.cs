/*
 * Node that builds a double4x4 from four double4 rows. It evaluates Row0 to Row3 in that order and
 * passes them to the double4x4 constructor.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Matrix")]
	[NodeName("Pack Rows")]
	[NodeOverload("Core.Operators.PackRows")]
	public class PackRows_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
	{
		public ValueArgument<double4> Row0;

		public ValueArgument<double4> Row1;

		public ValueArgument<double4> Row2;

		public ValueArgument<double4> Row3;

		protected override double4x4 Compute(ExecutionContext context) {
			double4 row = Row0.Evaluate(context);
			double4 row2 = Row1.Evaluate(context);
			double4 row3 = Row2.Evaluate(context);
			double4 row4 = Row3.Evaluate(context);
			// The constructor receives the vectors as rows, in contrast to FromColumns in
			// PackColumns_Double4x4.
			return new double4x4(in row, in row2, in row3, in row4);
		}
	}
}
