/*
 * Graph node with no return value that splits a long2 input into its x and y components on two
 * long outputs.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Unpack xy")]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Long2 : VoidNode<ExecutionContext> {
    public ValueArgument<long2> V;

    public readonly ValueOutput<long> X;
    public readonly ValueOutput<long> Y;
    /// <summary>
    /// V is evaluated once per call, and both outputs are written from that single value, x to X
    /// and then y to Y.
    /// </summary>
    protected override void ComputeOutputs(ExecutionContext context) {
        long2 vector = V.Evaluate(context);

        X.Write(vector.x, context);
        Y.Write(vector.y, context);
    }

    /// <summary>
    /// Each output is created with this node as its owner.
    /// </summary>
    public Unpack_Long2() {
        X = new ValueOutput<long>(this);
        Y = new ValueOutput<long>(this);
    }
}
