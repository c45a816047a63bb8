/*
 * Graph node comparing two long2 vectors with the long2 <= operator and returning a bool2, A
 * evaluated first; an OldTypeName attribute also ties the name SmallerOrEqual_Long2 to this class.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Data;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("≤", true)]
[NodeOverload("Core.Operators.LessOrEqual")]
[OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Long2", null)]
public class LessOrEqual_Long2 : ValueFunctionNode<ExecutionContext, bool2> {
    public ValueArgument<long2> A;
    public ValueArgument<long2> B;
    protected override bool2 Compute(ExecutionContext context) => A.Evaluate(context) <= B.Evaluate(context);
}
