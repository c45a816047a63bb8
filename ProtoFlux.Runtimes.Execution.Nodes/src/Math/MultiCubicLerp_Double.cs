/*
 * Node that runs MathX.CubicLerp over an ordered list of tangent points. The integer part of Lerp
 * picks two adjacent points and its fraction is the local position.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cubic Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiCubicLerp")]
public class MultiCubicLerp_Double : ValueFunctionNode<ExecutionContext, double>
{
	public readonly ValueInputList<TangentPointDouble> Operands;

	public ValueArgument<float> Lerp;

	public MultiCubicLerp_Double()
	{
		Operands = new ValueInputList<TangentPointDouble>();
	}

	protected override double Compute(ExecutionContext context)
	{
		// An empty list returns 0, and a NaN Lerp returns NaN before any index is derived from
		// Lerp.
		if (Operands.Count == 0)
		{
			return 0.0;
		}
		float lerp = Lerp.Evaluate(context);
		if (float.IsNaN(lerp))
		{
			return double.NaN;
		}
		// At or past either end, only the endpoint's value is returned and its tangent is not
		// used.
		if (lerp <= 0f)
		{
			return Operands.Evaluate(0, context).value;
		}
		if (lerp >= (float)(Operands.Count - 1))
		{
			return Operands.Evaluate(Operands.Count - 1, context).value;
		}
		int num = (int)lerp;
		lerp -= (float)num;
		TangentPointDouble val = Operands.Evaluate(num, context);
		TangentPointDouble val2 = Operands.Evaluate(num + 1, context);
		return MathX.CubicLerp(val.value, val.tangent, val2.value, val2.tangent, lerp);
	}
}
