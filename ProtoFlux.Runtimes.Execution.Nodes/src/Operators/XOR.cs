/*
 * Bitwise XOR nodes for ulong and int: the two-input classes return A ^ B, and the list classes
 * fold every operand with ^ in index order. No defaults are declared for any input.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XOR", true)]
    [NodeOverload("Core.Operators.XOR")]
    public class XOR_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;

        /// <summary>
        /// A bit is set where exactly one input has it; XOR-ing a value with itself gives 0.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => A.ReadValue(context) ^ B.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XOR", false)]
    [NodeOverload("Core.Operators.MultiXOR")]
    public class XOR_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();

        protected override ulong Compute(ExecutionContext context)
        {
            // Zero operands give 0, the value that XOR leaves unchanged, so adding an all-zero
            // operand never alters the output.
            if (Operands.Count == 0) return 0;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                // After the fold a bit is set where an odd number of operands have it: 0b110,
                // 0b011 and 0b101 give 0b000.
                result ^= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XOR", true)]
    [NodeOverload("Core.Operators.XOR")]
    public class XOR_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<int> A;
        public ValueArgument<int> B;

        /// <summary>
        /// The sign bit flips too: -1 ^ 1 gives -2.
        /// </summary>
        protected override int Compute(ExecutionContext context) => A.ReadValue(context) ^ B.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XOR", false)]
    [NodeOverload("Core.Operators.MultiXOR")]
    public class XOR_Multi_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();

        protected override int Compute(ExecutionContext context)
        {
            // Same empty-list rule as XOR_Multi_Ulong: no operands give 0.
            if (Operands.Count == 0) return 0;
            int result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result ^= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
}
