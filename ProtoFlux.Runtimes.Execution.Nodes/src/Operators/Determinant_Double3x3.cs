/*
 * Outputs the determinant of a double3x3 by reading the matrix's Determinant property. The result
 * is a double, which matches the matrix's element type.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Determinant")]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Determinant")]
public class Determinant_Double3x3 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double3x3> A;

	protected override double Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<double3x3>(0, context).Determinant;
	}
}
