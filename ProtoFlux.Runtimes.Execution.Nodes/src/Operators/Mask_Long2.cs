/*
 * Graph node that combines two long2 values under a bool2 mask through long2.Mask, with OnTrue as
 * the receiver and OnFalse passed by ref.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Mask")]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long2> OnTrue;
    public ValueArgument<long2> OnFalse;
    public ValueArgument<bool2> Mask;

    protected override long2 Compute(ExecutionContext context) {
        // Inputs are evaluated in the order OnTrue, Mask, OnFalse, which differs from their field
        // order.
        long2 a = OnTrue.Evaluate(context);
        bool2 mask = Mask.Evaluate(context);
        long2 b = OnFalse.Evaluate(context);
        return a.Mask(mask, ref b);
    }
}
