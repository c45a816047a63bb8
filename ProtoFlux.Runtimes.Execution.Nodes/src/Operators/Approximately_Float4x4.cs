/*
 * Returns whether two float4x4 matrices are approximately equal by passing A, B and a tolerance to
 * MathX.Approximately.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Float4x4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4x4> A;
    public ValueArgument<float4x4> B;
    public ValueArgument<float> Epsilon;

    public static float EpsilonDefault => 1e-06f;

    protected override bool Compute(ExecutionContext context)
    {
	    var a = A.Evaluate(context);
	    var b = B.Evaluate(context);
		// Epsilon is evaluated with EpsilonDefault, 1e-06, as its fallback; the inverse test is
		// the ApproximatelyNot node.
		return MathX.Approximately(in a, in b, Epsilon.Evaluate(context, EpsilonDefault));
    }

}
