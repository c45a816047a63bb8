/*
 * Graph node that applies the long2 ~ operator to its single input A and returns the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("NOT", true)]
[NodeOverload("Core.Operators.NOT")]
public class NOT_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long2> A;

    protected override long2 Compute(ExecutionContext context) {
        long2 x = A.Evaluate(context);
        return ~x;
    }
}
