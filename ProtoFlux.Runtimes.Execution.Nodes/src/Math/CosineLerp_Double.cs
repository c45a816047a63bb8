/*
 * Blends A toward B with a cosine-eased weight taken from Lerp.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("Cosine Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.CosineLerp")]
public class CosineLerp_Double : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> A;

	public ValueArgument<double> B;

	public ValueArgument<float> Lerp;

	protected override double Compute(ExecutionContext context)
	{
		float num = Lerp.Evaluate(context);
		// The weight is (1 - cos(t*pi))/2, computed in float. For example, t 0.25 gives about
		// 0.146, so A 10 and B 20 yield about 11.46.
		float num2 = (1f - MathX.Cos(num * 3.1415927f)) / 2f;
		return A.Evaluate(context) * (double)(1f - num2) + B.Evaluate(context) * (double)num2;
	}
}
