using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the inverse of a double2x2 matrix.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>-1</sup><br><size=25%>(inverse)", true)]
[NodeOverload("Core.Operators.Inverse")]
public class Inverse_Double2x2 : ValueFunctionNode<ExecutionContext, double2x2>
{
    /// <summary>
    /// The double2x2 matrix to compute the inverse of.
    /// </summary>
    public ValueArgument<double2x2> A;

    /// <summary>
    /// Computes the inverse of a double2x2 matrix.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>The inverse of a double2x2 matrix.</returns>
    protected override double2x2 Compute(ExecutionContext context)
    {
        // A true inverse exists only when the determinant is nonzero. Example: rows (2,1),(1,3)
        // invert to rows (0.6,-0.2),(-0.2,0.4).
        return A.ReadValue(context).Inverse;
    }
}
