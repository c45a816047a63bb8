/*
 * Graph node building a float2 from two float inputs, X as the first component and Y as the
 * second, evaluating X before Y.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack xy")]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack2")]
public class Pack_Float2 : ValueFunctionNode<ExecutionContext, float2> {
    public ValueArgument<float> X;
    public ValueArgument<float> Y;

    protected override float2 Compute(ExecutionContext context) => new float2(X.Evaluate(context), Y.Evaluate(context));
}
