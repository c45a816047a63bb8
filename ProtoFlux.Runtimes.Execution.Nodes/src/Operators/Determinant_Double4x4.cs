/*
 * Node that evaluates matrix A and outputs its scalar Determinant as a double, read directly from
 * the double4x4 property.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Determinant")]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Double4x4 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double4x4> A;

	protected override double Compute(ExecutionContext context) {
		return A.Evaluate(context).Determinant;
	}
}
