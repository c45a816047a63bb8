/*
 * Node that returns MathX.LegacyCeilToInt of a double input as an int. CeilToInt_Double names this
 * type in its feature upgrade attribute.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyCeilToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyCeilToInt")]
public class LegacyCeilToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.LegacyCeilToInt(N.Evaluate(context));
	}
}
