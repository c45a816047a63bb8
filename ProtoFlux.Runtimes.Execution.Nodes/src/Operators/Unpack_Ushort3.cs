using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

/// <summary>
/// Splits a ushort3 into its x, y and z components and writes each to its own output. As a void
/// node, it fills outputs instead of returning a value.
/// </summary>
[NodeCategory("Operators/Packing")]
[NodeName("Unpack xyz", false)]
[NodeOverload("Core.Operators.Unpack3")]
public class Unpack_Ushort3 : VoidNode<ExecutionContext>
{
	public ValueArgument<ushort3> V;

	public readonly ValueOutput<ushort> X;

	public readonly ValueOutput<ushort> Y;

	public readonly ValueOutput<ushort> Z;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// V is read once so that all three outputs come from the same value.
		ushort3 a = V.ReadValue(context);
		X.Write(a.x, context);
		Y.Write(a.y, context);
		Z.Write(a.z, context);
	}
}
