using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Computes the projection of one 4D vector onto another.
/// </summary>
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Project")]
public class Project_Double4 : ValueFunctionNode<ExecutionContext, double4>
{
    /// <summary>
    /// The vector to be projected.
    /// </summary>
    public ValueArgument<double4> A;

    /// <summary>
    /// The vector that <see cref="A"/> is projected onto.
    /// </summary>
    public ValueArgument<double4> B;

    /// <summary>
    /// Computes the projection of one 4D vector onto another.
    /// </summary>
    protected override double4 Compute(ExecutionContext context)
    {
        // A is read before B, so projecting A onto B keeps A as the first argument; swapping them
        // projects B onto A instead. Direction and length come from B, magnitude from A's
        // component along it.
        return MathX.Project(A.ReadValue(context), B.ReadValue(context));
    }
}
