using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds if the numerical value of a double4 is greater than or equal to the numerical value of another double4.
/// </summary>
[NodeCategory("Operators")]
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Double4 : ValueFunctionNode<ExecutionContext, bool4>
{
    /// <summary>
    /// The first of two double4 values to be compared.
    /// </summary>
    public ValueArgument<double4> A;

    /// <summary>
    /// The second of two double4 values to be compared.
    /// </summary>
    public ValueArgument<double4> B;

    /// <summary>
    /// Finds if the numerical value of a double4 is greater than or equal to the numerical value of another double4.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the left double4 is greater than or equal to the right double4, false otherwise.</returns>
    protected override bool4 Compute(ExecutionContext context)
    {
        // Per-component result in a bool4, with equal components giving true. Example: (3,1,0,2)
        // >= (1,1,4,0) gives (true,true,false,true).
        return A.ReadValue(context) >= B.ReadValue(context);
    }
}
