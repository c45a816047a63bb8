/*
 * Graph node that adds a long scalar A to a long2 vector B, evaluating A before B; it is the same
 * sum with the scalar placed first.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("+", true)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Add")]
public class Add_Long_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long> A;
    public ValueArgument<long2> B;

    protected override long2 Compute(ExecutionContext context) {
        return A.Evaluate(context) + B.Evaluate(context);
    }
}
