/*
 * Assembles a double3x3 from three double3 inputs by handing them to double3x3.FromColumns. The
 * result can be fed to the Unpack Columns node.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("Pack Columns")]
[NodeOverload("Core.Operators.PackColumns")]
public class PackColumns_Double3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<double3> Column0;

	public ValueArgument<double3> Column1;

	public ValueArgument<double3> Column2;

	protected override double3x3 Compute(ExecutionContext context)
	{
		// The vectors are passed in input order 0, 1 and 2, so Column0 is the first argument to
		// FromColumns.
		return double3x3.FromColumns(ExecutionContextExtensions.ReadValue<double3>(0, context), ExecutionContextExtensions.ReadValue<double3>(1, context), ExecutionContextExtensions.ReadValue<double3>(2, context));
	}
}
