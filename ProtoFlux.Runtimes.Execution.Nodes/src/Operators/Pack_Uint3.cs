using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Builds a uint3 from three uint inputs. It reads X, Y and Z in that order and passes them
/// straight to the uint3 constructor.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Uint3 : ValueFunctionNode<ExecutionContext, uint3>
{
	public ValueArgument<uint> X;

	public ValueArgument<uint> Y;

	public ValueArgument<uint> Z;

	protected override uint3 Compute(ExecutionContext context)
	{
		return new uint3(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context));
	}
}
