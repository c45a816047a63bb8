/*
 * Graph node that ANDs a variable-length list of long2 operands in list order and then inverts the
 * result with ~.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("NAND", false)]
[NodeCategory("Operators/Boolean")]
[NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Long2 : ValueFunctionNode<ExecutionContext, long2> {
    /// <summary>
    /// Created once in the constructor and read by index in Compute.
    /// </summary>
    public readonly ValueArgumentList<long2> Operands;

    public NAND_Multi_Long2() {
        Operands = new ValueArgumentList<long2>();
    }

    protected override long2 Compute(ExecutionContext context) {
        // An empty list returns ~long2.Zero without reading any input.
        if (Operands.Count == 0) {
            return ~long2.Zero;
        }
        // The first operand seeds the fold: operands P, Q, R give ~(P & Q & R), and P alone gives
        // ~P.
        long2 result = Operands.ReadValue(0, context);
        for (int i = 1; i < Operands.Count; i++) {
            result &= Operands.ReadValue(i, context);
        }
        return ~result;
    }
}
