/*
 * Node that returns MathX.LegacyRoundToInt of a double input as an int. RoundToInt_Double names
 * this type in its feature upgrade attribute.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyRoundToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyRoundToInt")]
public class LegacyRoundToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.LegacyRoundToInt(N.Evaluate(context));
	}
}
