// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
namespace Elements.Assets;

/// <summary>One track of an animation: a value of type <typeparamref name="T"/> that varies over time.</summary>
public interface IAnimationTrack<T>
{
    /// <summary>The track's value at <paramref name="time"/> seconds.</summary>
    T Sample(float time);
}
