// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System.Collections.Generic;

namespace FrooxEngine;

/// <summary>
/// An animation asset: its tracks, once loaded.
/// </summary>
public class Animation
{
    public AnimationData? Data { get; set; }
}

/// <summary>
/// The tracks of an animation, each animating a property of a named node. A track is an
/// <c>Elements.Assets.IAnimationTrack&lt;T&gt;</c> of its value type.
/// </summary>
public class AnimationData
{
    private readonly List<(string? node, string? property, object track)> tracks = new();

    public int TrackCount => tracks.Count;

    public object this[int index] => tracks[index].track;

    public void AddTrack(string? node, string? property, object track) => tracks.Add((node, property, track));

    /// <summary>
    /// The index of the track animating the property of the node; -1 when there is none.
    /// </summary>
    public int FindTrackIndex(string? node, string? property) => tracks.FindIndex(t => t.node == node && t.property == property);
}
