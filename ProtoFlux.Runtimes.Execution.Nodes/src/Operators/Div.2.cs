/*
 * Holds two division nodes that pair a colorX with a float, one for each operand order. Each node
 * evaluates A before B and returns the colorX produced by the / operator.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_ColorX_Float : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<colorX> A;

	public ValueArgument<float> B;

	/// <summary>
	/// A defaults to white and B to 1f, so the default inputs divide white by 1.
	/// </summary>
	public static colorX ADefault => colorX.White;

	public static float BDefault => 1f;

	protected override colorX Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
[NodeCategory("Operators")]
[NodeName("÷", true)]
[NodeOverloadAttribute("Core.Operators.Div")]
public class Div_Float_ColorX : ValueFunctionNode<ExecutionContext, colorX>
{
	public ValueArgument<float> A;

	public ValueArgument<colorX> B;

	/// <summary>
	/// The defaults are swapped relative to Div_ColorX_Float, because here A is the float and B is
	/// the color.
	/// </summary>
	public static float ADefault => 1f;

	public static colorX BDefault => colorX.White;

	protected override colorX Compute(ExecutionContext context)
	{
		return A.Evaluate(context) / B.Evaluate(context);
	}
}
