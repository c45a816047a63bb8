/*
 * Graph node returning the SqrMagnitude property of its single long2 input A as a float.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Long2 : ValueFunctionNode<ExecutionContext, float> {
    public ValueArgument<long2> A;

    protected override float Compute(ExecutionContext context) => A.Evaluate(context).SqrMagnitude;
}
