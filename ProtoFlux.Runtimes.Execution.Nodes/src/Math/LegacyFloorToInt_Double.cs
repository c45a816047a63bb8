/*
 * Node that returns MathX.LegacyFloorToInt of a double input as an int. FloorToInt_Double names
 * this type in its feature upgrade attribute.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math;

[NodeName("LegacyFloorToInt", false)]
[NodeCategory("Math")]
[NodeOverload("Core.Math.LegacyFloorToInt")]
public class LegacyFloorToInt_Double : ValueFunctionNode<ExecutionContext, int>
{
	public ValueArgument<double> N;

	protected override int Compute(ExecutionContext context)
	{
		return MathX.LegacyFloorToInt(N.Evaluate(context));
	}
}
