using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Outputs a single element of a double2x2 matrix at the specified row and column index.
/// Index 0 is the first row and column.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Get Matrix Element")]
[NodeOverload("Core.Operators.MatrixElement")]
public class MatrixElement_Double2x2 : ValueFunctionNode<ExecutionContext, double>
{
    /// <summary>
    /// The double2x2 matrix from which to read the element.
    /// </summary>
    public ValueArgument<double2x2> Matrix;

    /// <summary>
    /// The row index into the matrix.
    /// </summary>
    public ValueArgument<int> Row;

    /// <summary>
    /// The column in the matrix.
    /// </summary>
    public ValueArgument<int> Column;

    /// <summary>
    /// Outputs a single element of a double2x2 matrix at the specified row and column index.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>A single double2x2 matrix element at the specified row and column index if the indices are valid, 0 otherwise.</returns>
    protected override double Compute(ExecutionContext context)
    {
        int row = Row.ReadValue(context);
        int column = Column.ReadValue(context);

        // Only 0 and 1 are valid for a 2x2 matrix; other rows return 0 instead of throwing.
        if (row < 0 || row >= 2)
        {
            return 0;
        }

        // A bad column also returns 0, so a 0 result is ambiguous between a real element and a bad
        // index.
        if (column < 0 || column >= 2)
        {
            return 0;
        }

        // The matrix is read only after both index checks pass, with row first and column second.
        return Matrix.ReadValue(context)[row, column];
    }
}
