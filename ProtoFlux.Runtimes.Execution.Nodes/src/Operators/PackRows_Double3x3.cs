/*
 * Assembles a double3x3 by passing three double3 inputs, Row0 to Row2, straight to the double3x3
 * constructor. Pack Columns goes through FromColumns instead.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Rows")]
[NodeOverload("Core.Operators.PackRows")]
public class PackRows_Double3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<double3> Row0;

	public ValueArgument<double3> Row1;

	public ValueArgument<double3> Row2;

	protected override double3x3 Compute(ExecutionContext context)
	{
		// The inputs go to the constructor in order 0, 1 and 2, so Row0 is its first argument.
		return new double3x3(ExecutionContextExtensions.ReadValue<double3>(0, context), ExecutionContextExtensions.ReadValue<double3>(1, context), ExecutionContextExtensions.ReadValue<double3>(2, context));
	}
}
