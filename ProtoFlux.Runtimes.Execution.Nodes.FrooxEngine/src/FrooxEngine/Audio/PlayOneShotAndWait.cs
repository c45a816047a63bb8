/*
 * Plays an audio clip once at a point placed relative to a root slot, then waits for it to finish.
 * The node evaluates its inputs and starts the sound through the world. It copies the remaining
 * inputs onto the returned audio output and writes that output to Audio. Next it runs
 * OnStartedPlaying and polls the clip player once per update until the asset has loaded and
 * playback has stopped. Only then does it continue through OnFinishedPlaying. A missing clip or
 * root, or a player that is removed or loses its clip while loading, ends the node with no
 * continuation.
 */
using Awwdio;
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Audio;

[NodeCategory("Audio")]
public class PlayOneShotAndWait : AsyncActionNode<FrooxEngineContext>, IMappableNode
{
    public ObjectInput<IAssetProvider<AudioClip>> Clip;

    [global::FrooxEngine.DefaultValue(1f)]
    public ValueInput<float> Volume;

    [global::FrooxEngine.DefaultValue(1f)]
    public ValueInput<float> Speed;

    [global::FrooxEngine.DefaultValue(true)]
    public ValueInput<bool> Spatialize;

    [global::FrooxEngine.DefaultValue(1f)]
    public ValueInput<float> SpatialBlend;

    public ObjectInput<bool?> Global;
    public ValueInput<float3> Point;
    public ObjectInput<Slot> Root;

    [global::FrooxEngine.DefaultValue(true)]
    public ValueInput<bool> ParentUnderRoot;

    [global::FrooxEngine.DefaultValue(128)]
    public ValueInput<int> Priority;

    [global::FrooxEngine.DefaultValue(1f)]
    public ValueInput<float> Doppler;

    [global::FrooxEngine.DefaultValue(1f)]
    public ValueInput<float> MinDistance;

    [global::FrooxEngine.DefaultValue(500f)]
    public ValueInput<float> MaxDistance;

    [global::FrooxEngine.DefaultValue(AudioRolloffCurve.Linear_Absolute)]
    public ValueInput<AudioRolloffCurve> Rolloff;

    [global::FrooxEngine.DefaultValue(AudioDistanceSpace.World)]
    public ValueInput<AudioDistanceSpace> DistanceSpace;

    [global::FrooxEngine.DefaultValue(0f)]
    public ValueInput<float> MinScale;

    [global::FrooxEngine.DefaultValue(float.PositiveInfinity)]
    public ValueInput<float> MaxScale;

    [global::FrooxEngine.DefaultValue(AudioTypeGroup.World)]
    public ValueInput<AudioTypeGroup> Group;

    public ValueInput<bool> IgnoreAudioEffects;

    [global::FrooxEngine.DefaultValue(false)]
    public ValueInput<bool> LocalOnly;

    public readonly ObjectOutput<AudioOutput> Audio;

    public AsyncCall OnStartedPlaying;
    public Continuation OnFinishedPlaying;

    public PlayOneShotAndWait()
    {
        Audio = new ObjectOutput<AudioOutput>(this);
    }

    protected override async Task<IOperation?> RunAsync(FrooxEngineContext context)
    {
        var clip = Clip.Evaluate(context);
        if (clip is null)
            return null;
        
        Slot root;
        // When nothing is connected to Root, the node's own root slot container is used, so the
        // sound is positioned relative to it.
        if (Root.Source is null)
            root = context.GetRootSlotContainer(this);
        else
            root = Root.Evaluate(context);
        if (root is null)
            return null;
        
        // Parenting is skipped for the world root slot even when ParentUnderRoot is true, so in
        // that case PlayOneShot receives a null parent.
        var parentUnderSlot = !root.IsRootSlot && ParentUnderRoot.Evaluate(context, true);
        // Point is read in the root's local space; the default of zero places the sound exactly at
        // the root's global position.
        var worldSpacePoint = root.LocalPointToGlobal(Point.Evaluate(context, float3.Zero));
        var output = context.World.PlayOneShot(worldSpacePoint, clip, Volume.Evaluate(context, 1f), Spatialize.Evaluate(context, true), Global.Evaluate(context), Speed.Evaluate(context, 1f), parentUnderSlot ? root.FilterWorldElement() : null, DistanceSpace.Evaluate(context, AudioDistanceSpace.World), LocalOnly.Evaluate(context, false));

        // These settings are applied after PlayOneShot because the call itself takes only some of
        // them; DistanceSpace is passed to the call and also set here.
        output.SpatialBlend.Value = SpatialBlend.Evaluate(context, 1f);
        output.DopplerLevel.Value = Doppler.Evaluate(context, 1f);
        output.MinDistance.Value = MinDistance.Evaluate(context, 1f);
        output.MaxDistance.Value = MaxDistance.Evaluate(context, 500f);
        output.RolloffMode.Value = Rolloff.Evaluate(context, AudioRolloffCurve.Linear_Absolute);
        output.DistanceSpace.Value = DistanceSpace.Evaluate(context, AudioDistanceSpace.World);
        output.MinScale.Value = MinScale.Evaluate(context, 0f);
        output.MaxScale.Value = MaxScale.Evaluate(context, float.PositiveInfinity);
        output.Priority.Value = Priority.Evaluate(context, 128);
        output.IgnoreAudioEffects.Value = IgnoreAudioEffects.Evaluate(context, false);
        output.AudioTypeGroup.Value = Group.Evaluate(context, AudioTypeGroup.World);

        // Audio is written before OnStartedPlaying runs, so nodes on that path can read the
        // output.
        Audio.Write(output, context);

        await OnStartedPlaying.ExecuteAsync(context);
    
        // The player behind the output is the object polled below for loading and playback state.
        var player = (AudioClipPlayer)output.Source.Target;
        // This waits one update per pass until the clip asset is available, returning null without
        // running OnFinishedPlaying if the player is removed or its clip is cleared.
        while (!player.Clip.IsAssetAvailable)
        {
            await default(NextUpdate);
            if (player.IsRemoved || player.Clip.Target is null)
                return null;
        }
    
        // The do-while always waits at least one update before it checks IsPlaying.
        do
            await default(NextUpdate);
        while (player.IsPlaying);

        return OnFinishedPlaying.Target;
    }
}
