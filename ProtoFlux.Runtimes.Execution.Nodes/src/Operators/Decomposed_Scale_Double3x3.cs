/*
 * Extracts the per-axis scale of a double3x3 as a double3 by evaluating A and returning its
 * DecomposedScale property.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Math.Matrix.DecomposedScale")]
public class Decomposed_Scale_Double3x3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double3x3> A;

	protected override double3 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).DecomposedScale;
	}
}
