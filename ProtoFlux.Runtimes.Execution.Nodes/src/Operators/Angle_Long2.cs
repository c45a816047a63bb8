/*
 * Graph node returning the angle between two long2 vectors as a float, converting both inputs to
 * float2 before MathX.Angle works on them by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Long2 : ValueFunctionNode<ExecutionContext, float> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;

    protected override float Compute(ExecutionContext context) {
        // A is evaluated and converted before B, and the same local is then reused to hold B's
        // value.
        long2 vector = A.Evaluate(context);
        float2 vector2 = vector;
        vector = B.Evaluate(context);
        float2 vector3 = vector;
        return MathX.Angle(ref vector2, ref vector3);
    }
}
