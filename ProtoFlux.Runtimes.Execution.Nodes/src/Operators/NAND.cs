/*
 * Negated bitwise nodes: NOT for ulong and int, NAND for both types, and NOR and XNOR for ulong.
 * Each computes the plain AND, OR or XOR first and complements the result with ~. The list
 * variants fold all operands with the plain operator in index order, apply one ~ at the end, and
 * return all ones when the list is empty.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NOT", true)]
    [NodeOverload("Core.Operators.NOT")]
    public class NOT_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;

        /// <summary>
        /// Flips all 64 bits: ~0UL gives ulong.MaxValue.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => ~A.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NAND", true)]
    [NodeOverload("Core.Operators.NAND")]
    public class NAND_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;
        public static ulong ADefault => ulong.MaxValue;
        public static ulong BDefault => ulong.MaxValue;

        /// <summary>
        /// With both all-ones defaults the output is 0.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => ~(A.ReadValue(context) & B.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NAND", false)]
    [NodeOverload("Core.Operators.MultiNAND")]
    public class NAND_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();

        protected override ulong Compute(ExecutionContext context)
        {
            // All ones here equals ~0, the complement of the 0 that the AND list node returns for
            // an empty list.
            if (Operands.Count == 0) return 0xFFFFFFFFFFFFFFFF;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result &= Operands.ReadValue(i, context);
            }
            // The complement is taken once after the fold, so three operands give ~(a & b & c);
            // 0b1100, 0b1010 and 0b1110 AND to 0b1000 and the output is ~0b1000.
            return ~result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NOR", true)]
    [NodeOverload("Core.Operators.NOR")]
    public class NOR_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;

        /// <summary>
        /// A bit is set in the output only where it is clear in both A and B.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => ~(A.ReadValue(context) | B.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NOR", false)]
    [NodeOverload("Core.Operators.MultiNOR")]
    public class NOR_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();

        protected override ulong Compute(ExecutionContext context)
        {
            if (Operands.Count == 0) return 0xFFFFFFFFFFFFFFFF;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result |= Operands.ReadValue(i, context);
            }
            // Operands 0b0001 and 0b0010 OR to 0b0011, which complements to 0xFFFFFFFFFFFFFFFC.
            return ~result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XNOR", true)]
    [NodeOverload("Core.Operators.XNOR")]
    public class XNOR_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;

        /// <summary>
        /// A bit is set where A and B agree, so equal inputs give all ones.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => ~(A.ReadValue(context) ^ B.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("XNOR", false)]
    [NodeOverload("Core.Operators.MultiXNOR")]
    public class XNOR_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();

        protected override ulong Compute(ExecutionContext context)
        {
            if (Operands.Count == 0) return 0xFFFFFFFFFFFFFFFF;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result ^= Operands.ReadValue(i, context);
            }
            // This is ~(a ^ b ^ c), not XNOR chained pair by pair: three zero operands give all
            // ones here, while chaining would give XNOR(all ones, 0), which is 0.
            return ~result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NOT", true)]
    [NodeOverload("Core.Operators.NOT")]
    public class NOT_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<int> A;

        /// <summary>
        /// For int, ~x equals -x - 1: ~5 gives -6 and ~0 gives -1.
        /// </summary>
        protected override int Compute(ExecutionContext context) => ~A.ReadValue(context);
    }
    /// <summary>
    /// With both inputs at their -1 defaults the result is 0; with one connected it is the NOT of
    /// that input.
    /// </summary>
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("NAND", true)]
    [NodeOverload("Core.Operators.NAND")]
    public class NAND_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<int> A;
        public ValueArgument<int> B;
        public static int ADefault => -1;
        public static int BDefault => -1;

        /// <summary>
        /// For A = 6 and B = 3, 6 &amp; 3 is 2, so the output is ~2, which is -3.
        /// </summary>
        protected override int Compute(ExecutionContext context) => ~(A.ReadValue(context) & B.ReadValue(context));
    }
}
