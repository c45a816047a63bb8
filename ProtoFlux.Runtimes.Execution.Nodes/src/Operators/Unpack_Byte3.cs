using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Splits a byte3 into its x, y and z bytes and writes each to its own output. As a void node, it
/// fills outputs instead of returning a value.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Byte3 : VoidNode<ExecutionContext>
{
	public ValueArgument<byte3> V;

	public readonly ValueOutput<byte> X;

	public readonly ValueOutput<byte> Y;

	public readonly ValueOutput<byte> Z;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is read once so that all three outputs come from the same value.
		byte3 a = V.ReadValue(context);
		X.Write(a.x, context);
		Y.Write(a.y, context);
		Z.Write(a.z, context);
	}
}
