/*
 * Graph node returning the Magnitude property of its single long2 input A as a float.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Long2 : ValueFunctionNode<ExecutionContext, float> {
    public ValueArgument<long2> A;

    protected override float Compute(ExecutionContext context) => A.Evaluate(context).Magnitude;
}
