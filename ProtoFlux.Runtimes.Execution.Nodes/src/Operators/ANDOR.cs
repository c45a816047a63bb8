/*
 * Bitwise OR nodes for ulong and int: the two-input classes return A | B, and the list classes
 * fold every operand with | in index order. Unlike the AND nodes, none of these classes declares
 * default properties.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("OR", true)]
    [NodeOverload("Core.Operators.OR")]
    public class OR_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;

        /// <summary>
        /// A bit set in either input survives; 0b0101 | 0b0011 gives 0b0111.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => A.ReadValue(context) | B.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("OR", false)]
    [NodeOverload("Core.Operators.MultiOR")]
    public class OR_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();

        protected override ulong Compute(ExecutionContext context)
        {
            // No operands give 0, the value that OR leaves unchanged, so an empty list agrees with
            // a list holding only zeros.
            if (Operands.Count == 0) return 0;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result |= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("OR", true)]
    [NodeOverload("Core.Operators.OR")]
    public class OR_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<int> A;
        public ValueArgument<int> B;

        /// <summary>
        /// The sign bit is OR-ed like any other, so a negative input always yields a negative
        /// result: -8 | 3 gives -5.
        /// </summary>
        protected override int Compute(ExecutionContext context) => A.ReadValue(context) | B.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("OR", false)]
    [NodeOverload("Core.Operators.MultiOR")]
    public class OR_Multi_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();

        protected override int Compute(ExecutionContext context)
        {
            // Same empty-list rule as OR_Multi_Ulong: zero operands give 0.
            if (Operands.Count == 0) return 0;
            int result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result |= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
}
