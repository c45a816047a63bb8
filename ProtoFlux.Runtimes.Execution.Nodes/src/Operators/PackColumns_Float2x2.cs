using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Constructs a float2x2 from two column float2 vectors.
/// </summary>
[NodeCategory("Operators/Matrix")]
[NodeName("Pack Columns")]
[NodeOverload("Core.Operators.PackColumns")]
public class PackColumns_Float2x2 : ValueFunctionNode<ExecutionContext, float2x2>
{
    /// <summary>
    /// The first column vector of the float2x2 to construct.
    /// </summary>
    public ValueArgument<float2> Column0;

    /// <summary>
    /// The second column vector of the float2x2 to construct.
    /// </summary>
    public ValueArgument<float2> Column1;

    /// <summary>
    /// Constructs a float2x2 from two column vectors.
    /// </summary>
    /// <param name="context">A context containing execution state information.</param>
    /// <returns>A float2x2 constructed from the two provided column vectors.</returns>
    protected override float2x2 Compute(ExecutionContext context)
    {
        // FromColumns places each vector vertically. Example: columns (1,2) and (3,4) give a
        // matrix whose element [0,1] is 3, the transpose of packing the same vectors as rows.
        return float2x2.FromColumns(Column0.ReadValue(context), Column1.ReadValue(context));
    }
}
