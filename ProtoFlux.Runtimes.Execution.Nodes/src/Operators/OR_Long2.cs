/*
 * Graph node returning A | B for two long2 inputs, with A evaluated before B.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("OR", true)]
[NodeOverload("Core.Operators.OR")]
public class OR_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;

    protected override long2 Compute(ExecutionContext context) {
        return A.Evaluate(context) | B.Evaluate(context);
    }
}
