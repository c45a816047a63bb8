/*
 * Samples one track of an animation at a given time and returns the result as an object-typed T,
 * falling back to default(T) whenever the sample cannot be taken.
 */
using Elements.Assets;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Assets;

[NodeCategory("Assets")]
public class SampleObjectAnimationTrack<T> : ObjectFunctionNode<FrooxEngineContext, T>
{
	public ObjectArgument<Animation> Animation;

	public ValueArgument<int> TrackIndex;

	public ValueArgument<float> Time;

	protected override T Compute(FrooxEngineContext context)
	{
		Animation animation = Animation.ReadObject(context);
		if (animation?.Data == null)
		{
			return default(T);
		}
		int trackIndex = TrackIndex.ReadValue(context);
		// The index must lie in 0..TrackCount-1: with 4 tracks, index 4 or -1 returns default.
		if (trackIndex < 0 || trackIndex >= animation.Data.TrackCount)
		{
			return default(T);
		}
		// The as-cast gives null when the track holds a type other than T, so a type mismatch also
		// returns default instead of throwing.
		IAnimationTrack<T> track = animation.Data[trackIndex] as IAnimationTrack<T>;
		if (track != null)
		{
			return track.Sample(Time.ReadValue(context));
		}
		return default(T);
	}
}
