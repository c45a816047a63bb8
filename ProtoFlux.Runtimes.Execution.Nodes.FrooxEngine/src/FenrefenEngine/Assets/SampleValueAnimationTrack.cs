/*
 * Value-type counterpart of the object sampler: reads one animation track at a time value and
 * returns its sample as an unmanaged T.
 */
using Elements.Assets;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Assets;

[NodeCategory("Assets")]
public class SampleValueAnimationTrack<T> : ValueFunctionNode<FrooxEngineContext, T> where T : unmanaged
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
		// The bounds check guards the indexer, so a -1 from the track index lookup lands here and
		// gives default(T), which is zero for numeric types.
		if (trackIndex < 0 || trackIndex >= animation.Data.TrackCount)
		{
			return default(T);
		}
		IAnimationTrack<T> track = animation.Data[trackIndex] as IAnimationTrack<T>;
		if (track != null)
		{
			// Time is read only after a matching track is found, so no failure path evaluates it.
			return track.Sample(Time.ReadValue(context));
		}
		return default(T);
	}
}
