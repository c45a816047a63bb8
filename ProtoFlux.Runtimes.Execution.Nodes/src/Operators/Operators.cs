/*
 * Arithmetic nodes that mix a uint4 vector with a single uint in both operand orders, plus two
 * nodes that reduce a uint4 to a float. Each class is a ValueFunctionNode whose Compute evaluates
 * its ValueArgument inputs against the given ExecutionContext and returns the result of the uint4
 * type's own operator or property. No node keeps state between calls. Pairs such as Add_Uint4_Uint
 * and Add_Uint_Uint4 share one NodeOverload name and differ only in which side holds the scalar.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using Elements.Core;

#pragma warning disable CS8618

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("+", true)]
    [NodeOverload("Core.Operators.Add")]
    public class Add_Uint4_Uint : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint4> A;
        public ValueArgument<uint> B;

        protected override uint4 Compute(ExecutionContext context)
        {
            // C# evaluates the left operand first, so A is read from the context before B; the
            // order matters only if evaluating an input has side effects.
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("+", true)]
    [NodeOverload("Core.Operators.Add")]
    public class Add_Uint_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint> A;
        public ValueArgument<uint4> B;

        protected override uint4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("-", true)]
    [NodeOverload("Core.Operators.Sub")]
    public class Sub_Uint4_Uint : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint4> A;
        public ValueArgument<uint> B;

        protected override uint4 Compute(ExecutionContext context)
        {
            // Subtraction is not commutative, so the two Sub classes give different results: here
            // the scalar B is subtracted from the vector A, while Sub_Uint_Uint4 subtracts the
            // vector from the scalar.
            return A.Evaluate(context) - B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("-", true)]
    [NodeOverload("Core.Operators.Sub")]
    public class Sub_Uint_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint> A;
        public ValueArgument<uint4> B;

        protected override uint4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) - B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("×", true)]
    [NodeOverload("Core.Operators.Mul")]
    public class Mul_Uint4_Uint : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint4> A;
        public ValueArgument<uint> B;

        /// <summary>
        /// One is the identity for multiplication, so with either default left in place the product
        /// equals the other operand; for example (2,3,4,5) times 1 stays (2,3,4,5).
        /// </summary>
        public static uint4 ADefault => uint4.One;
        public static uint BDefault => 1;

        protected override uint4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) * B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("×", true)]
    [NodeOverload("Core.Operators.Mul")]
    public class Mul_Uint_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint> A;
        public ValueArgument<uint4> B;

        public static uint ADefault => 1;
        public static uint4 BDefault => uint4.One;

        protected override uint4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) * B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("÷", true)]
    [NodeOverload("Core.Operators.Div")]
    public class Div_Uint4_Uint : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint4> A;
        public ValueArgument<uint> B;

        /// <summary>
        /// Both defaults are one, so dividing A by a default B returns A unchanged, and with both
        /// defaults the result is uint4.One divided by 1.
        /// </summary>
        public static uint4 ADefault => uint4.One;
        public static uint BDefault => 1;

        protected override uint4 Compute(ExecutionContext context)
        {
            return A.Evaluate(context) / B.Evaluate(context);
        }
    }

    [NodeCategory("Operators")]
    [NodeName("÷", true)]
    [NodeOverload("Core.Operators.Div")]
    public class Div_Uint_Uint4 : ValueFunctionNode<ExecutionContext, uint4>
    {
        public ValueArgument<uint> A;
        public ValueArgument<uint4> B;

        public static uint ADefault => 1;
        public static uint4 BDefault => uint4.One;

        protected override uint4 Compute(ExecutionContext context)
        {
            // The scalar A is the dividend here and the vector B the divisor, the reverse of
            // Div_Uint4_Uint.
            return A.Evaluate(context) / B.Evaluate(context);
        }
    }

    [NodeCategory("Operators/Vectors")]
    [NodeName("|V|", true)]
    [NodeOverload("Core.Operators.Magnitude")]
    public class Magnitude_Uint4 : ValueFunctionNode<ExecutionContext, float>
    {
        public ValueArgument<uint4> A;

        protected override float Compute(ExecutionContext context)
        {
            // Returns float rather than uint4 or uint, so a length that is not a whole number is
            // kept.
            return A.Evaluate(context).Magnitude;
        }
    }

    [NodeCategory("Operators/Vectors")]
    [NodeName("|V|<sup>2</sup>", true)]
    [NodeOverload("Core.Operators.SqrMagnitude")]
    public class SqrMagnitude_Uint4 : ValueFunctionNode<ExecutionContext, float>
    {
        public ValueArgument<uint4> A;

        protected override float Compute(ExecutionContext context)
        {
            return A.Evaluate(context).SqrMagnitude;
        }
    }
}
