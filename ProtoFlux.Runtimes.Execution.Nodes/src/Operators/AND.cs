/*
 * Bitwise AND nodes for ulong and int: the two-input classes return A & B, and the list classes
 * fold every operand with & in index order. Both two-input classes and both list classes declare
 * all-ones defaults, the value that leaves the other side of an AND unchanged.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
    [NodeName("AND", true)]
    [NodeOverload("Core.Operators.AND")]
    public class AND_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<ulong> B;
        /// <summary>
        /// ulong.MaxValue has all 64 bits set, so x &amp; ulong.MaxValue is x; for example 0x0F
        /// &amp; ulong.MaxValue gives 0x0F.
        /// </summary>
        public static ulong ADefault => ulong.MaxValue;
        public static ulong BDefault => ulong.MaxValue;

        protected override ulong Compute(ExecutionContext context) => A.ReadValue(context) & B.ReadValue(context);
    }
    [NodeCategory("Operators/Boolean")]
    [NodeName("AND", false)]
    [NodeOverload("Core.Operators.MultiAND")]
    public class AND_Multi_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public readonly ValueArgumentList<ulong> Operands = new ValueArgumentList<ulong>();
        /// <summary>
        /// Same all-ones value as ADefault and BDefault, under the Operands name.
        /// </summary>
        public static ulong OperandsDefault => ulong.MaxValue;

        protected override ulong Compute(ExecutionContext context)
        {
            // An empty list yields 0 and a single operand comes back unchanged; Count is read
            // again on each loop pass.
            if (Operands.Count == 0) return 0;
            ulong result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                // For operands 0b1100 and 0b1010 the fold leaves 0b1000, the only bit set in both.
                result &= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("AND", true)]
    [NodeOverload("Core.Operators.AND")]
    public class AND_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public ValueArgument<int> A;
        public ValueArgument<int> B;
        /// <summary>
        /// -1 has every bit set, so an unconnected input leaves the other operand unchanged,
        /// sign bit included.
        /// </summary>
        public static int ADefault => -1;
        public static int BDefault => -1;

        protected override int Compute(ExecutionContext context) => A.ReadValue(context) & B.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("AND", false)]
    [NodeOverload("Core.Operators.MultiAND")]
    public class AND_Multi_Int : ValueFunctionNode<ExecutionContext, int>
    {
        public readonly ValueArgumentList<int> Operands = new ValueArgumentList<int>();
        public static int OperandsDefault => -1;

        protected override int Compute(ExecutionContext context)
        {
            // Same empty-list rule as the ulong version: no operands give 0.
            if (Operands.Count == 0) return 0;
            int result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                // Signed values fold bit for bit: -1 & 6 gives 6, and -8 & 12 gives 8.
                result &= Operands.ReadValue(i, context);
            }
            return result;
        }
    }
}
