/*
 * Outputs the Transposed property of the input double3x3, which swaps its rows and columns.
 * Applying the node twice gives back the original matrix.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("M<sup>T</sup><br><size=25%>(transpose)", true)]
[NodeCategory("Operators/Matrix")]
[NodeOverload("Core.Operators.Transpose")]
public class Transpose_Double3x3 : ValueFunctionNode<ExecutionContext, double3x3>
{
	public ValueArgument<double3x3> A;

	protected override double3x3 Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<double3x3>(0, context).Transposed;
	}
}
