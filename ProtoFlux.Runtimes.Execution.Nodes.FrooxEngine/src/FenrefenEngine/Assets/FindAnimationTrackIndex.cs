/*
 * Returns the index of the track in an animation's data that matches the given node and property
 * strings.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Assets;

[NodeCategory("Assets")]
public class FindAnimationTrackIndex : ValueFunctionNode<FrooxEngineContext, int>
{
	public ObjectArgument<Animation> Animation;

	public ObjectArgument<string> Node;

	public ObjectArgument<string> Property;

	protected override int Compute(FrooxEngineContext context)
	{
		Animation animation = Animation.ReadObject(context);
		// A missing animation, or one whose data is not loaded, gives -1, which the sampling nodes
		// treat as out of range because it is below zero.
		if (animation?.Data == null)
		{
			return -1;
		}
		return animation.Data.FindTrackIndex(Node.ReadObject(context), Property.ReadObject(context));
	}
}
