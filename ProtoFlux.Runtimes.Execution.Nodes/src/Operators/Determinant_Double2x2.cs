using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the determinant of a double2x2 matrix using the standard formula.
/// Useful to see if a square matrix has an inverse,
/// which is required for many matrix transform operations.
/// </summary>
[NodeName("Determinant")]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Double2x2 : ValueFunctionNode<ExecutionContext, double>
{
    /// <summary>
    /// The double2x2 matrix to compute the determinant of.
    /// </summary>
    public ValueArgument<double2x2> A;

    /// <summary>
    /// Computes the determinant from a double2x2 matrix.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>The determinant of the provided double2x2 matrix.</returns>
    protected override double Compute(ExecutionContext context)
    {
        // For rows (a,b) and (c,d) the determinant is ad - bc. Example: rows (2,1),(1,3) give 6 -
        // 1 = 5. Zero means the matrix has no inverse.
        return A.ReadValue(context).Determinant;
    }
}
