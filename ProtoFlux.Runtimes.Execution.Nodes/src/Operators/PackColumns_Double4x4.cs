/*
 * Node that builds a double4x4 from four double4 columns. It evaluates Column0 to Column3 in that
 * order and passes them to double4x4.FromColumns.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Matrix")]
	[NodeName("Pack Columns")]
	[NodeOverload("Core.Operators.PackColumns")]
	public class PackColumns_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
	{
		public ValueArgument<double4> Column0;

		public ValueArgument<double4> Column1;

		public ValueArgument<double4> Column2;

		public ValueArgument<double4> Column3;

		protected override double4x4 Compute(ExecutionContext context) {
			double4 column = Column0.Evaluate(context);
			double4 column2 = Column1.Evaluate(context);
			double4 column3 = Column2.Evaluate(context);
			double4 column4 = Column3.Evaluate(context);
			// FromColumns places each input as a column. PackRows_Double4x4 instead hands its four
			// vectors to the constructor as rows.
			return double4x4.FromColumns(in column, in column2, in column3, in column4);
		}
	}
}
