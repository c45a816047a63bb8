/*
 * Graph node returning the dot product of two long2 vectors as a float, computed by MathX.Dot on
 * float2 conversions of both inputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Long2 : ValueFunctionNode<ExecutionContext, float> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;

    protected override float Compute(ExecutionContext context) {
        // A is evaluated and converted first, then the local is reused for B, so A is always read
        // before B.
        long2 vector = A.Evaluate(context);
        float2 vector2 = vector;
        vector = B.Evaluate(context);
        float2 vector3 = vector;
        return MathX.Dot(ref vector2, ref vector3);
    }
}
