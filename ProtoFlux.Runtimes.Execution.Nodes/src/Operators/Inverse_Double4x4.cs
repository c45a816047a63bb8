/*
 * Node that evaluates matrix A and outputs its Inverse property. The node title uses rich-text
 * tags to show M with a superscript -1.
 */
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Matrix")]
[NodeName("M<sup>-1</sup><br><size=25%>(inverse)", true)]
[NodeOverload("Core.Operators.Inverse")]
public class Inverse_Double4x4 : ValueFunctionNode<ExecutionContext, double4x4>
{
	public ValueArgument<double4x4> A;

	protected override double4x4 Compute(ExecutionContext context) {
		return A.Evaluate(context).Inverse;
	}
}
