/*
 * Subtracts one DateTime from another, giving a TimeSpan from the tick difference. Kind is
 * ignored, and the result always fits in a TimeSpan.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

[NodeCategory("Time")]
[NodeName("-", true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_DateTime : ValueFunctionNode<ExecutionContext, System.TimeSpan>
{
    public ValueArgument<System.DateTime> A;
    public ValueArgument<System.DateTime> B;

    protected override System.TimeSpan Compute(ExecutionContext context) 
        => A.ReadValue(context) - B.ReadValue(context);
}
