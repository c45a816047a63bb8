/*
 * Builds a bool3 from three separate bool inputs, evaluating X, Y and Z in that order and placing
 * them in the x, y and z positions of the constructor.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeOverload("Core.Operators.Pack3")]
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyz", false)]
public class Pack_Bool3 : ValueFunctionNode<ExecutionContext, bool3>
{
	public ValueArgument<bool> X;

	public ValueArgument<bool> Y;

	public ValueArgument<bool> Z;

	protected override bool3 Compute(ExecutionContext context)
	{
		return new bool3(X.Evaluate(context), Y.Evaluate(context), Z.Evaluate(context));
	}
}
