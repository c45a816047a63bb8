using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Finds if the numerical value of a double4 is less than or equal to the numerical value of another double4.
/// </summary>
[NodeCategory("Operators")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Double4", null)]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_Double4 : ValueFunctionNode<ExecutionContext, bool4>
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
    /// Finds if the numerical value of a double4 is less than or equal to the numerical value of another double4.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>True if the left double4 is less than or equal to the right double4, false otherwise.</returns>
    protected override bool4 Compute(ExecutionContext context)
    {
        // Per-component result: equal components count as true here, unlike the strict less-than
        // node. Example: (1,5,2,0) <= (2,5,1,1) gives (true,true,false,true).
        return A.ReadValue(context) <= B.ReadValue(context);
    }
}
