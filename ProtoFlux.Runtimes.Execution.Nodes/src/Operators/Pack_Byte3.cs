using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Builds a byte3 from three byte inputs. It reads X, Y and Z in that order and passes them
/// straight to the byte3 constructor.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Pack xyz", false)]
[NodeOverload("Core.Operators.Pack3")]
public class Pack_Byte3 : ValueFunctionNode<ExecutionContext, byte3>
{
	public ValueArgument<byte> X;

	public ValueArgument<byte> Y;

	public ValueArgument<byte> Z;

	protected override byte3 Compute(ExecutionContext context)
	{
		return new byte3(X.ReadValue(context), Y.ReadValue(context), Z.ReadValue(context));
	}
}
