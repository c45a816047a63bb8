/*
 * Node that reads one double from a double4x4 at the given Row and Column. It returns 0.0 when
 * either index falls outside 0 to 3.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
	[NodeCategory("Operators/Matrix")]
	[NodeName("Get Matrix Element")]
	[NodeOverload("Core.Operators.MatrixElement")]
	public class MatrixElement_Double4x4 : ValueFunctionNode<ExecutionContext, double>
	{
		public ValueArgument<double4x4> Matrix;

		public ValueArgument<int> Row;

		public ValueArgument<int> Column;

		protected override double Compute(ExecutionContext context) {
			int num = Row.Evaluate(context);
			int num2 = Column.Evaluate(context);
			// The indices are checked before Matrix is evaluated, so with Row 4 or Column -1 the
			// matrix input is never read and the result is 0.0.
			if (num < 0 || num >= 4) {
				return 0.0;
			}
			if (num2 < 0 || num2 >= 4) {
				return 0.0;
			}
			return Matrix.Evaluate(context)[num, num2];
		}
	}
}
