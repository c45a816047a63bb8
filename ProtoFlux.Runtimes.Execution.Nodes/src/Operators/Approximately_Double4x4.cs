/*
 * Returns whether two double4x4 matrices are approximately equal, per MathX.Approximately with
 * tolerance Epsilon.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≈", false)]
[NodeOverload("Core.Operators.Approximately")]
public class Approximately_Double4x4 : ValueFunctionNode<ExecutionContext, bool>
{
    public ValueArgument<double4x4> A;
    public ValueArgument<double4x4> B;
    public ValueArgument<double> Epsilon;

    public static double EpsilonDefault => 1e-06f;

    protected override bool Compute(ExecutionContext context)
    {
	    var a = A.Evaluate(context);
	    var b = B.Evaluate(context);
		// A and B are evaluated first, then Epsilon, with EpsilonDefault as its fallback value;
		// the result is not negated here.
		return MathX.Approximately(in a, in b, Epsilon.Evaluate(context, EpsilonDefault));
    }

}
