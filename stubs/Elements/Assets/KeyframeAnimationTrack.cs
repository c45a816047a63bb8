// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Generic;

namespace Elements.Assets;

/// <summary>
/// An animation track of keyframes: each keyframe's value holds from its time until the next one.
/// </summary>
public class KeyframeAnimationTrack<T> : IAnimationTrack<T>
{
    private readonly List<(float time, T value)> keyframes = new();

    /// <summary>Adds a keyframe after those at the same or earlier times.</summary>
    public void AddKeyframe(float time, T value) => keyframes.Insert(keyframes.FindLastIndex(k => k.time <= time) + 1, (time, value));

    /// <summary>
    /// The value of the last keyframe at or before <paramref name="time"/>; before the first keyframe,
    /// the first one's; default with no keyframes.
    /// </summary>
    public T Sample(float time) =>
        keyframes.Count == 0 ? default! : keyframes[Math.Max(keyframes.FindLastIndex(k => k.time <= time), 0)].value;
}
