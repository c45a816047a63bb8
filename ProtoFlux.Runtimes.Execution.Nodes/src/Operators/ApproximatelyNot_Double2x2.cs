using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds whether two double2x2 matrix are not approximately equal to each other using an epsilon for comparison.
/// </summary>
[NodeCategory("Operators")]
[NodeName("!≈", false)]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Double2x2 : ValueFunctionNode<ExecutionContext, bool>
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
    /// Finds wether two double2x2 matrix are not approximately equal to each other using an epsilon for comparison.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the left double2x2 matrix is not approximately equal to the right double2x2 matrix, false otherwise.</returns>
    protected override bool Compute(ExecutionContext context)
    {
        // This is the exact negation of the double2x2 approximately-equal node. Both nodes need
        // the same epsilon to give opposite answers for the same pair.
        return !MathX.Approximately(A.ReadValue(context), B.ReadValue(context), Epsilon.ReadValue(context));
    }
}
