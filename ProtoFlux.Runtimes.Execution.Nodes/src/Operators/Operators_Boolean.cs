/*
 * Boolean logic nodes over bool4 values: two-input AND, OR and XOR, NOT, their negated forms,
 * multi-input variants that fold a ValueArgumentList, and shift and rotate nodes that move a bool4
 * by an int count. The two-input nodes and NOT apply bool4's own operators to freshly evaluated
 * arguments. The multi-input nodes read operands by index from 0 upward and combine them in that
 * order. Each negated multi node runs the same fold as its plain counterpart and inverts only the
 * final result. None of the nodes keep state between Compute calls.
 */
using System;

using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Elements.Core;

#pragma warning disable CS8618

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators/Boolean")]
    [NodeName("AND", true)]
    [NodeOverload("Core.Operators.AND")]
    public class AND_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        /// <summary>
        /// Both inputs default to all-true, the identity for AND, so an input left at its default
        /// lets the other input's value pass through unchanged.
        /// </summary>
        public static bool4 ADefault => bool4.True;
        public static bool4 BDefault => bool4.True;

        protected override bool4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) & B.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("AND", false)]
    [NodeOverload("Core.Operators.MultiAND")]
    public class AND_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        /// <summary>
        /// Created once in the constructor and marked readonly, so the list object itself is never
        /// replaced; only its entries vary.
        /// </summary>
        public readonly ValueArgumentList<bool4> Operands;
        /// <summary>
        /// Operands default to all-true, the same identity value the two-input AND uses for its
        /// defaults.
        /// </summary>
        public static bool4 OperandsDefault => bool4.True;

        public AND_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            // With no operands the node returns all-false without reading the context; this value
            // is fixed here, not taken from the all-true operand default.
            if (Operands.Count == 0)
            {
                return bool4.False;
            }
            // Seeding the fold with the first operand, not a constant, makes a single-operand list
            // return that operand unchanged; one operand of (true,false,true,false) gives exactly
            // that.
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result &= Operands.ReadValue(i, context);
            }
            return result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("OR", true)]
    [NodeOverload("Core.Operators.OR")]
    public class OR_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        protected override bool4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) | B.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("OR", false)]
    [NodeOverload("Core.Operators.MultiOR")]
    public class OR_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public readonly ValueArgumentList<bool4> Operands;

        public OR_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                // All-false is also what OR over zero inputs yields, so the empty case agrees with
                // the fold.
                return bool4.False;
            }
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result |= Operands.ReadValue(i, context);
            }
            return result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("XOR", true)]
    [NodeOverload("Core.Operators.XOR")]
    public class XOR_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        protected override bool4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) ^ B.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("XOR", false)]
    [NodeOverload("Core.Operators.MultiXOR")]
    public class XOR_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public readonly ValueArgumentList<bool4> Operands;

        public XOR_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                return bool4.False;
            }
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                // Chained XOR leaves a lane true when an odd number of operands are true in it;
                // three operands all true in x give true in x, two give false.
                result ^= Operands.ReadValue(i, context);
            }
            return result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("NOT", true)]
    [NodeOverload("Core.Operators.NOT")]
    public class NOT_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        protected override bool4 Compute(ExecutionContext context)
        {
            return !A.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("NAND", true)]
    [NodeOverload("Core.Operators.NAND")]
    public class NAND_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        public static bool4 ADefault => bool4.True;
        public static bool4 BDefault => bool4.True;

        protected override bool4 Compute(ExecutionContext context)
        {
            // Negating after the AND makes the result false only where both inputs are true, so
            // with both defaults at all-true the node outputs all-false.
            return !(A.Evaluate(context) & B.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("NAND", false)]
    [NodeOverload("Core.Operators.MultiNAND")]
    public class NAND_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public readonly ValueArgumentList<bool4> Operands;

        public NAND_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                // An empty list gives all-true, the inverse of the all-false that AND_Multi_Bool4
                // returns, so NAND stays the negation of AND at every operand count.
                return bool4.True;
            }
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result &= Operands.ReadValue(i, context);
            }
            // Only the folded value is inverted; inverting each operand instead gives a different
            // result, as for true and false, where !(true & false) is true but !true & !false is
            // false.
            return !result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("NOR", true)]
    [NodeOverload("Core.Operators.NOR")]
    public class NOR_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        protected override bool4 Compute(ExecutionContext context)
        {
            return !(A.Evaluate(context) | B.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("NOR", false)]
    [NodeOverload("Core.Operators.MultiNOR")]
    public class NOR_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public readonly ValueArgumentList<bool4> Operands;

        public NOR_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                // An empty list gives all-true, the negation of the all-false that OR_Multi_Bool4
                // returns for no operands.
                return bool4.True;
            }
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result |= Operands.ReadValue(i, context);
            }
            return !result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("XNOR", true)]
    [NodeOverload("Core.Operators.XNOR")]
    public class XNOR_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<bool4> B;

        protected override bool4 Compute(ExecutionContext context)
        {
            return !(A.Evaluate(context) ^ B.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("XNOR", false)]
    [NodeOverload("Core.Operators.MultiXNOR")]
    public class XNOR_Multi_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public readonly ValueArgumentList<bool4> Operands;

        public XNOR_Multi_Bool4() => Operands = new ValueArgumentList<bool4>();

        protected override bool4 Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                // An empty list gives all-true, the negation of XOR_Multi_Bool4's all-false.
                return bool4.True;
            }
            bool4 result = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                result ^= Operands.ReadValue(i, context);
            }
            // Inverted parity: a lane is true when an even number of operands are true in it; two
            // operands both true give true, while a single true operand gives false.
            return !result;
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("<<", true)]
    [NodeOverload("Core.Operators.ShiftLeft")]
    public class ShiftLeft_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<int> Shift;

        protected override bool4 Compute(ExecutionContext context)
        {
            // Delegates entirely to bool4's << operator with an int count; what fills vacated
            // lanes and how negative or large counts behave is decided by that operator.
            return A.Evaluate(context) << Shift.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName(">>", true)]
    [NodeOverload("Core.Operators.ShiftRight")]
    public class ShiftRight_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<int> Shift;

        protected override bool4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) >> Shift.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("ROL", true)]
    [NodeOverload("Core.Operators.RotateLeft")]
    public class RotateLeft_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<int> Rotate;

        protected override bool4 Compute(ExecutionContext context)
        {
            // Delegates to MathX.RotateLeft; A is evaluated before Rotate because arguments are
            // evaluated left to right.
            return MathX.RotateLeft(A.Evaluate(context), Rotate.Evaluate(context));
        }
    }

    [NodeCategory("Operators/Boolean")]
    [NodeName("ROR", true)]
    [NodeOverload("Core.Operators.RotateRight")]
    public class RotateRight_Bool4 : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<bool4> A;
        public ValueArgument<int> Rotate;

        protected override bool4 Compute(ExecutionContext context)
        {
            // Mirror of RotateLeft_Bool4, delegating to MathX.RotateRight with the same argument
            // order.
            return MathX.RotateRight(A.Evaluate(context), Rotate.Evaluate(context));
        }
    }
}
