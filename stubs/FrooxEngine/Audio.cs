// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using Awwdio;
using Elements.Core;

namespace FrooxEngine;

/// <summary>
/// A loaded sound.
/// </summary>
public class AudioClip
{
    public AudioClip(float duration)
    {
        Duration = duration;
    }

    /// <summary>
    /// Length in seconds.
    /// </summary>
    public float Duration { get; }
}

/// <summary>
/// Provides an asset once it is loaded.
/// </summary>
public interface IAssetProvider<A> : IWorldElement where A : class
{
    A? Asset { get; }
}

/// <summary>
/// Provides an asset a host sets; null while "loading".
/// </summary>
public class AssetProvider<A> : Component, IAssetProvider<A> where A : class
{
    public A? Asset { get; set; }
}

/// <summary>
/// A reference to an asset provider.
/// </summary>
public class AssetRef<A> : SyncRef<IAssetProvider<A>> where A : class
{
    public bool IsAssetAvailable => Target?.Asset != null;

    public A? Asset => Target?.Asset;
}

/// <summary>
/// Plays a clip once it is available, at its speed, over world updates.
/// </summary>
public class AudioClipPlayer : Component
{
    public readonly AssetRef<AudioClip> Clip = new();

    public readonly Sync<float> Speed = new(1f);

    /// <summary>
    /// Seconds of the clip played so far.
    /// </summary>
    public float Position { get; private set; }

    public bool IsPlaying { get; private set; }

    /// <summary>
    /// Plays from the start; playing waits for the clip to become available.
    /// </summary>
    public void Play()
    {
        Position = 0f;
        IsPlaying = false;
        bool started = false;
        World.RunEachUpdate(delta =>
        {
            if (IsRemoved)
                return false;
            if (!started)
            {
                if (!Clip.IsAssetAvailable)
                    return true;
                started = IsPlaying = true;
                return true;
            }
            Position += delta * Speed.Value;
            if (Position < Clip.Asset!.Duration)
                return true;
            IsPlaying = false;
            return false;
        });
    }

    /// <summary>
    /// Stops playing.
    /// </summary>
    public void Stop() => IsPlaying = false;
}

/// <summary>
/// Makes a sound source heard in the world, with its spatial settings.
/// </summary>
public class AudioOutput : Component
{
    public readonly SyncRef<Component> Source = new();
    public readonly Sync<float> Volume = new(1f);
    public readonly Sync<bool> Spatialize = new(true);
    public readonly Sync<float> SpatialBlend = new(1f);
    public readonly Sync<float> DopplerLevel = new(1f);
    public readonly Sync<float> MinDistance = new(1f);
    public readonly Sync<float> MaxDistance = new(500f);
    public readonly Sync<AudioRolloffCurve> RolloffMode = new(AudioRolloffCurve.Logarithmic_Relative);
    public readonly Sync<AudioDistanceSpace> DistanceSpace = new(AudioDistanceSpace.Local);
    public readonly Sync<float> MinScale = new(0f);
    public readonly Sync<float> MaxScale = new(float.PositiveInfinity);
    public readonly Sync<int> Priority = new(128);
    public readonly Sync<bool> IgnoreAudioEffects = new();
    public readonly Sync<AudioTypeGroup> AudioTypeGroup = new(Awwdio.AudioTypeGroup.SoundEffect);
    public readonly Sync<bool> Global = new();
    public readonly Sync<bool> LocalOnly = new();
}

public partial class World
{
    /// <summary>
    /// Plays a clip once at a point, on a new slot under <paramref name="parent"/> (the world root for
    /// null) that is destroyed when the clip ends; returns its output.
    /// </summary>
    public AudioOutput PlayOneShot(float3 point, IAssetProvider<AudioClip> clip, float volume = 1f, bool spatialize = true, bool? global = null,
        float speed = 1f, Slot? parent = null, AudioDistanceSpace distanceSpace = AudioDistanceSpace.Local, bool localOnly = false)
    {
        var slot = (parent ?? RootSlot).AddSlot("One shot audio");
        slot.GlobalPosition = point;
        var player = slot.AttachComponent<AudioClipPlayer>();
        player.Clip.Target = clip;
        player.Speed.Value = speed;
        var output = slot.AttachComponent<AudioOutput>();
        output.Source.Target = player;
        output.Volume.Value = volume;
        output.Spatialize.Value = spatialize;
        output.Global.Value = global ?? !spatialize;
        output.DistanceSpace.Value = distanceSpace;
        output.LocalOnly.Value = localOnly;
        player.Play();
        RunEachUpdate(_ =>
        {
            if (slot.IsRemoved)
                return false;
            if (player.Clip.Target == null || (player.Position > 0f && !player.IsPlaying))
            {
                slot.Destroy();
                return false;
            }
            return true;
        });
        return output;
    }
}
