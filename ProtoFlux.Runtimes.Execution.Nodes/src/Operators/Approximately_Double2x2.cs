using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds whether a double2x2 matrix is approximately equal to another using an epsilon for comparison.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Double2x2 : ValueFunctionNode<ExecutionContext, bool>
{
    /// <summary>
    /// Epsilon default
    /// </summary>
    public static double EpsilonDefault => 1E-06f;

    /// <summary>
    /// The first of two double2x2 matrix to be compared.
    /// </summary>
    public ValueArgument<double2x2> A;

    /// <summary>
    /// The second of two double2x2 matrix to be compared.
    /// </summary>
    public ValueArgument<double2x2> B;

    /// <summary>
    /// The epsilon used to compare the two values.
    /// </summary>
    public ValueArgument<double> Epsilon;

    /// <summary>
    /// Finds whether a double2x2 matrix is approximately equal to another using an epsilon for comparison.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the double2x2 matrix is approximately equal to the other double2x2 matrix, false otherwise.</returns>
    protected override bool Compute(ExecutionContext context)
    {
        // The default epsilon is written as a float literal and widened to double, so it is close
        // to but not exactly 1e-6. The epsilon comes from the input at each evaluation.
        return MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
    }
}
