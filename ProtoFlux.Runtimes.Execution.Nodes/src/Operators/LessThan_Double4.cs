using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds if the numerical value of a double4 is less than the numerical value of another double4.
/// </summary>
[NodeCategory("Operators")]
[NodeName("<", true)]
[NodeOverload("Core.Operators.LessThan")]
public class LessThan_Double4 : ValueFunctionNode<ExecutionContext, bool4>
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
    /// Finds if the numerical value of a double4 is less than the numerical value of another double4.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the left double4 is less than the right double4, false otherwise.</returns>
    protected override bool4 Compute(ExecutionContext context)
    {
        // The comparison yields a bool4, one flag per component, rather than a single answer.
        // Example: (1,5,2,0) < (2,5,1,1) gives (true,false,false,true).
        return A.ReadValue(context) < B.ReadValue(context);
    }
}
