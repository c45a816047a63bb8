/*
 * Converts a rotation from the FromSpace slot's local space into the ToSpace slot's local space,
 * and the result is re-evaluated continuously. Either space left unconnected falls back to the
 * world root slot, so leaving both empty converts root space to root space.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Transform;

[NodeCategory("Transform/Conversion")]
[ContinuouslyChanging]
public class TransformRotation : ValueFunctionNode<FrooxEngineContext, floatQ>
{
	public ObjectArgument<Slot> FromSpace;

	public ObjectArgument<Slot> ToSpace;

	public ValueArgument<floatQ> SourceRotation;

	/// <summary>
	/// An unconnected SourceRotation is paired with the identity rotation here, so the node then
	/// outputs the rotation of FromSpace as seen from ToSpace.
	/// </summary>
	public static floatQ SourceRotationDefault => floatQ.Identity;

	protected override floatQ Compute(FrooxEngineContext context)
	{
		Slot slot = ((ExecutionContext)context).ReadObject(FromSpace) ?? context.World.RootSlot;
		Slot obj = ((ExecutionContext)context).ReadObject(ToSpace) ?? context.World.RootSlot;
		floatQ sourceRotation = ((ExecutionContext)context).ReadValue(SourceRotation);
		return slot.LocalRotationToSpace(in sourceRotation, obj);
	}
}
