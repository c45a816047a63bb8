/*
 * Graph node building a long2 from two long inputs, X as the first component and Y as the second,
 * evaluating X before Y.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack xy")]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack2")]
public class Pack_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long> X;
    public ValueArgument<long> Y;

    protected override long2 Compute(ExecutionContext context) => new long2(X.Evaluate(context), Y.Evaluate(context));
}
