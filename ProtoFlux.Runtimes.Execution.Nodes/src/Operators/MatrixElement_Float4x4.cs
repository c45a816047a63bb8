/*
 * Reads one element of a float4x4 at a given row and column, each valid from 0 to 3.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;



namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Get Matrix Element", false)]
[NodeOverload("Core.Operators.MatrixElement")]
public class MatrixElement_Float4x4 : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float4x4> Matrix;

	public ValueArgument<int> Row;
	public ValueArgument<int> Column;

	protected override float Compute(ExecutionContext context)
	{
		int row = Row.Evaluate(context);
		int column = Column.Evaluate(context);

		// Out-of-range indices yield 0 before Matrix is evaluated, e.g. row 4 or column -1 returns
		// 0 instead of indexing past the matrix.
		if (row < 0 || row >= 4)
		    return 0;

		if (column < 0 || column >= 4)
		    return 0;

		return Matrix.Evaluate(context)[row, column];
	}
}
