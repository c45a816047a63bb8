using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Builds a ushort3 from three ushort inputs. It reads X, Y and Z in that order and passes them
/// straight to the ushort3 constructor.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Ushort3 : ValueFunctionNode<ExecutionContext, ushort3>
{
	public ValueArgument<ushort> X;

	public ValueArgument<ushort> Y;

	public ValueArgument<ushort> Z;

	protected override ushort3 Compute(ExecutionContext context)
	{
		return new ushort3(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context));
	}
}
