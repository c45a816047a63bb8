/*
 * Operator nodes that combine an int4 vector with a single int, in both operand orders, for
 * addition, subtraction, multiplication and division. Each Compute evaluates A and then B from the
 * context and applies the int4-with-int operator from Elements.Core, returning an int4. There is a
 * separate class for each operand order because A and B have different types in each.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("+", inline: true)]
[NodeOverload("Core.Operators.Add")]
public class Add_Int4_Int : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("+", inline: true)]
[NodeOverload("Core.Operators.Add")]
public class Add_Int_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) + B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", inline: true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Int4_Int : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int> B;

	protected override int4 Compute(ExecutionContext context)
	{
		// Order matters here: this computes A - B with the vector on the left, while Sub_Int_Int4
		// subtracts the vector from the scalar.
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("-", inline: true)]
[NodeOverload("Core.Operators.Sub")]
public class Sub_Int_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int> A;

	public ValueArgument<int4> B;

	protected override int4 Compute(ExecutionContext context)
	{
		// The scalar A is the minuend and the vector B the subtrahend, the reverse of
		// Sub_Int4_Int.
		return A.Evaluate(context) - B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", inline: true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Int4_Int : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int> B;

	/// <summary>
	/// Both defaults are 1, the multiplicative identity, so leaving one input at its default
	/// returns the value of the other input.
	/// </summary>
	public static int4 ADefault => int4.One;

	public static int BDefault => 1;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("×", inline: true)]
[NodeOverload("Core.Operators.Mul")]
public class Mul_Int_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int> A;

	public ValueArgument<int4> B;

	/// <summary>
	/// The same identity defaults as Mul_Int4_Int, with the scalar and vector sides swapped.
	/// </summary>
	public static int ADefault => 1;

	public static int4 BDefault => int4.One;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) * B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", inline: true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Int4_Int : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int4> A;

	public ValueArgument<int> B;

	/// <summary>
	/// The defaults of 1 keep the divisor nonzero while an input is left at its default; with both
	/// inputs at their defaults the result is One.
	/// </summary>
	public static int4 ADefault => int4.One;

	public static int BDefault => 1;

	protected override int4 Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", inline: true)]
[NodeOverload("Core.Operators.Div")]
public class Div_Int_Int4 : ValueFunctionNode<ExecutionContext, int4>
{
	public ValueArgument<int> A;

	public ValueArgument<int4> B;

	public static int ADefault => 1;

	public static int4 BDefault => int4.One;

	protected override int4 Compute(ExecutionContext context)
	{
		// Here the scalar A is the dividend and the vector B the divisor, the reverse of
		// Div_Int4_Int.
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
