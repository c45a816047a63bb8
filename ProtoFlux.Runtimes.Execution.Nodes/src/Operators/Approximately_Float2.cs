/*
 * Graph node that tests whether two float2 values lie within a float tolerance, passing A, B and
 * Epsilon to MathX.Approximately and returning its bool.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float2 : ValueFunctionNode<ExecutionContext, bool> {
    public ValueArgument<float2> A;
    public ValueArgument<float2> B;
    public ValueArgument<float> Epsilon;

    /// <summary>
    /// Tolerance value paired by name with the Epsilon input, equal to 1e-06.
    /// </summary>
    public static float EpsilonDefault => 1e-06f;

    protected override bool Compute(ExecutionContext context) {
        float2 vector = A.Evaluate(context);
        float2 vector2 = B.Evaluate(context);
        return MathX.Approximately(ref vector, ref vector2, Epsilon.Evaluate(context));
    }
}
