using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the determinant of a float2x2 matrix using the standard formula.
/// Useful to see if a square matrix has an inverse,
/// which is required for many matrix transform operations.
/// </summary>
[NodeName("Determinant")]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Float2x2 : ValueFunctionNode<ExecutionContext, float>
{
    /// <summary>
    /// The float2x2 matrix to compute the determinant of.
    /// </summary>
    public ValueArgument<float2x2> A;

    /// <summary>
    /// Computes the determinant from a float2x2 matrix.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>The determinant of the provided float2x2 matrix.</returns>
    protected override float Compute(ExecutionContext context)
    {
        // For rows (a,b) and (c,d) the standard formula is ad - bc. Example: rows (1,2),(3,4) give
        // 1*4 - 2*3 = -2. A result of zero means the matrix has no inverse.
        return A.ReadValue(context).Determinant;
    }
}
