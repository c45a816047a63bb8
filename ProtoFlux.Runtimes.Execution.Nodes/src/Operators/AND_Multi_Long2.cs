using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Boolean")]
[NodeName("AND", false)]
[NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    public readonly ValueArgumentList<long2> Operands;

    public static long2 OperandsDefault => ~long2.Zero;

    /// <summary>
    /// The operand list is readonly and has to exist before any inputs can be attached.
    /// </summary>
    public AND_Multi_Long2() {
        Operands = new ValueArgumentList<long2>();
    }

    protected override long2 Compute(ExecutionContext context) {
        if (Operands.Count == 0) {
            return long2.Zero;
        }
        long2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++) {
            result &= Operands.ReadValue(i, context);
        }
        return result;
    }
}
