/*
 * Builds a double3 from the double inputs X, Y and Z, read in that order. For example, 1, 2 and 3
 * give (1,2,3), which Unpack_Double3 splits back into its three outputs.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeName("Pack xyz", false)]
[NodeCategory("Operators/Packing")]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Double3 : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<double> X;

	public ValueArgument<double> Y;

	public ValueArgument<double> Z;

	protected override double3 Compute(ExecutionContext context)
	{
		return new double3(context.ReadValue(X), context.ReadValue(Y), context.ReadValue(Z));
	}
}
