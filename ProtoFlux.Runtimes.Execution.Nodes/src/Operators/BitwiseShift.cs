/*
 * Shift and rotate nodes for uint and ulong values, each taking the amount as an int. Shifts use
 * the C# operators directly, so the amount is masked to its low 5 bits for uint and its low 6 bits
 * for ulong, and right shifts of these unsigned types fill with zeros. Rotates hand both inputs to
 * MathX from Elements.Core.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("<<", true)]
    [NodeOverload("Core.Operators.ShiftLeft")]
    public class ShiftLeft_Uint : ValueFunctionNode<ExecutionContext, uint>
    {
        public ValueArgument<uint> A;
        public ValueArgument<int> Shift;

        /// <summary>
        /// Bits pushed past bit 31 are dropped: 0x80000001 &lt;&lt; 1 gives 0x00000002; a Shift of
        /// 32 is masked to 0 and returns A as is, and -1 is masked to 31.
        /// </summary>
        protected override uint Compute(ExecutionContext context) => A.ReadValue(context) << Shift.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName(">>", true)]
    [NodeOverload("Core.Operators.ShiftRight")]
    public class ShiftRight_Uint : ValueFunctionNode<ExecutionContext, uint>
    {
        public ValueArgument<uint> A;
        public ValueArgument<int> Shift;

        /// <summary>
        /// Logical shift, as uint has no sign: 0x80000000 &gt;&gt; 31 gives 1, and a Shift of 33
        /// acts as 1.
        /// </summary>
        protected override uint Compute(ExecutionContext context) => A.ReadValue(context) >> Shift.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("ROL", true)]
    [NodeOverload("Core.Operators.RotateLeft")]
    public class RotateLeft_Uint : ValueFunctionNode<ExecutionContext, uint>
    {
        public ValueArgument<uint> A;
        public ValueArgument<int> Rotate;

        /// <summary>
        /// Both values are passed straight through; any handling of a negative or oversized Rotate
        /// is left to MathX.RotateLeft.
        /// </summary>
        protected override uint Compute(ExecutionContext context) => MathX.RotateLeft(A.ReadValue(context), Rotate.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("ROR", true)]
    [NodeOverload("Core.Operators.RotateRight")]
    public class RotateRight_Uint : ValueFunctionNode<ExecutionContext, uint>
    {
        public ValueArgument<uint> A;
        public ValueArgument<int> Rotate;

        protected override uint Compute(ExecutionContext context) => MathX.RotateRight(A.ReadValue(context), Rotate.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("<<", true)]
    [NodeOverload("Core.Operators.ShiftLeft")]
    public class ShiftLeft_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<int> Shift;

        /// <summary>
        /// The 64-bit mask means a Shift of 64 returns A unchanged and 65 acts as 1, whereas the
        /// uint node already wraps at 32.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => A.ReadValue(context) << Shift.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName(">>", true)]
    [NodeOverload("Core.Operators.ShiftRight")]
    public class ShiftRight_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<int> Shift;

        /// <summary>
        /// Zeros fill from the top: 0x8000000000000000 &gt;&gt; 63 gives 1.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => A.ReadValue(context) >> Shift.ReadValue(context);
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("ROL", true)]
    [NodeOverload("Core.Operators.RotateLeft")]
    public class RotateLeft_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<int> Rotate;

        protected override ulong Compute(ExecutionContext context) => MathX.RotateLeft(A.ReadValue(context), Rotate.ReadValue(context));
    }
    [NodeCategoryAttribute("Operators/Boolean")]
    [NodeName("ROR", true)]
    [NodeOverload("Core.Operators.RotateRight")]
    public class RotateRight_Ulong : ValueFunctionNode<ExecutionContext, ulong>
    {
        public ValueArgument<ulong> A;
        public ValueArgument<int> Rotate;

        /// <summary>
        /// Same pass-through as the other rotate nodes, here with the ulong value and the int
        /// amount.
        /// </summary>
        protected override ulong Compute(ExecutionContext context) => MathX.RotateRight(A.ReadValue(context), Rotate.ReadValue(context));
    }
}
