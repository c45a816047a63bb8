/*
 * Graph node that divides a long2 vector A by a long scalar B and returns a long2.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Long2_Long : ValueFunctionNode<ExecutionContext, long2> {
    public ValueArgument<long2> A;
    public ValueArgument<long> B;

    /// <summary>
    /// ADefault and BDefault pair a value of one with each input by name.
    /// </summary>
    public static long2 ADefault => long2.One;

    public static long BDefault => 1;

    protected override long2 Compute(ExecutionContext context) {
        // B is not checked here, so what a zero divisor does is decided by the long2 division
        // operator.
        return A.Evaluate(context) / B.Evaluate(context);
    }
}
