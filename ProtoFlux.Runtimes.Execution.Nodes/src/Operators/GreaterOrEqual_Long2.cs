/*
 * Graph node comparing two long2 vectors with the long2 >= operator and returning its bool2
 * result, evaluating A before B.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≥", true)]
[NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Long2 : ValueFunctionNode<ExecutionContext, bool2> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;
    protected override bool2 Compute(ExecutionContext context) => A.Evaluate(context) >= B.Evaluate(context);
}
