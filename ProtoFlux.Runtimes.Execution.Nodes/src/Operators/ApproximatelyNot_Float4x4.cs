/*
 * Returns true when two float4x4 matrices are not approximately equal, the negation of
 * MathX.Approximately over A and B with the given tolerance.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("!≈", false)]
[NodeOverload("Core.Operators.ApproximatelyNot")]
public class ApproximatelyNot_Float4x4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<float4x4> A;
    public ValueArgument<float4x4> B;
    public ValueArgument<float> Epsilon;

    public static float EpsilonDefault => 1e-06f;
    
    protected override bool Compute(ExecutionContext context)
    {
	    var a = A.Evaluate(context);
	    var b = B.Evaluate(context);
		// Epsilon is evaluated with EpsilonDefault, 1e-06, passed as its fallback value.
		return !MathX.Approximately(in a, in b, Epsilon.Evaluate(context, EpsilonDefault));
    }
}
