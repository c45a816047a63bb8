/*
 * Returns one element of a float3x3 at the given Row and Column. Any index outside 0 to 2 yields
 * 0f instead of indexing the matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Get Matrix Element")]
[NodeOverload("Core.Operators.MatrixElement")]
public class MatrixElement_Float3x3 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float3x3> Matrix;

	public ValueArgument<int> Row;

	public ValueArgument<int> Column;

	protected override float Compute(ExecutionContext context)
	{
		int num = ExecutionContextExtensions.ReadValue<int>(1, context);
		int num2 = ExecutionContextExtensions.ReadValue<int>(2, context);
		// Both indexes are checked before the matrix is read. For example, Row -1 or Column 3
		// returns 0f and Matrix is never evaluated.
		if (num < 0 || num >= 3)
		{
			return 0f;
		}
		if (num2 < 0 || num2 >= 3)
		{
			return 0f;
		}
		return ExecutionContextExtensions.ReadValue<float3x3>(0, context)[num, num2];
	}
}
