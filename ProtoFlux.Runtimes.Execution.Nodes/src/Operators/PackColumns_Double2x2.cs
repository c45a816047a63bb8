using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Constructs a double2x2 from two column double2 vectors.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Pack Columns")]
[NodeOverload("Core.Operators.PackColumns")]
public class PackColumns_Double2x2 : ValueFunctionNode<ExecutionContext, double2x2>
{
    /// <summary>
    /// The first column vector of the double2x2 to construct.
    /// </summary>
    public ValueArgument<double2> Column0;

    /// <summary>
    /// The second column vector of the double2x2 to construct.
    /// </summary>
    public ValueArgument<double2> Column1;

    /// <summary>
    /// Constructs a double2x2 from two column vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>A double2x2 constructed from the two provided column vectors.</returns>
    protected override double2x2 Compute(ExecutionContext context)
    {
        // FromColumns places each vector vertically. Example: columns (1,2) and (3,4) give element
        // [0,1] equal to 3, the transpose of the row-packed result.
        return double2x2.FromColumns(Column0.ReadValue(context), Column1.ReadValue(context));
    }
}
