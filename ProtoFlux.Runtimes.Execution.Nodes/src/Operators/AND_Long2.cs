using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", true)]
[NodeOverload("Core.Operators.AND")]
public class AND_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;

    public static long2 ADefault => ~long2.Zero;

    public static long2 BDefault => ~long2.Zero;

    protected override long2 Compute(ExecutionContext context) {
        return A.Evaluate(context) & B.Evaluate(context);
    }
}
