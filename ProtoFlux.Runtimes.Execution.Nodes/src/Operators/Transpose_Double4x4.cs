/*
 * Node that evaluates matrix A and outputs its Transposed property, which swaps rows and columns.
 * The node title shows M with a superscript T.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>T</sup><br><size=25%>(transpose)", true)]
[NodeOverload("Core.Operators.Transpose")]
public class Transpose_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<double4x4> A;

	protected override double4x4 Compute(ExecutionContext context) {
		return A.Evaluate(context).Transposed;
	}
}
