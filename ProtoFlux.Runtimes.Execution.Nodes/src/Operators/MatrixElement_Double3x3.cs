/*
 * Returns one element of a double3x3 at the given Row and Column. Any index outside 0 to 2 yields
 * 0.0 instead of indexing the matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Get Matrix Element")]
[NodeOverload("Core.Operators.MatrixElement")]
public class MatrixElement_Double3x3 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double3x3> Matrix;

	public ValueArgument<int> Row;

	public ValueArgument<int> Column;

	protected override double Compute(ExecutionContext context)
	{
		int num = ExecutionContextExtensions.ReadValue<int>(1, context);
		int num2 = ExecutionContextExtensions.ReadValue<int>(2, context);
		// Both indexes are checked before the matrix is read. For example, Row 3 or Column -1
		// returns 0.0 without evaluating Matrix at all.
		if (num < 0 || num >= 3)
		{
			return 0.0;
		}
		if (num2 < 0 || num2 >= 3)
		{
			return 0.0;
		}
		return ExecutionContextExtensions.ReadValue<double3x3>(0, context)[num, num2];
	}
}
