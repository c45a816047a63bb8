// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using Elements.Core;
using Renderite.Shared;

namespace FrooxEngine;

/// <summary>
/// A finger pose: where each finger node is, relative to its hand.
/// </summary>
public interface IFingerPoseSourceComponent : IComponent
{
    bool TryGetFingerData(BodyNode finger, out float3 position, out floatQ rotation);
}

/// <summary>
/// The nearest user found by a search, with the slot and distance it was found at.
/// </summary>
public interface INearestData
{
    float Distance { get; set; }
    User User { get; set; }
    Slot Slot { get; set; }
}

/// <summary>
/// Builds finger body nodes.
/// </summary>
public static class FingerExtensions
{
    /// <summary>
    /// The body node of a finger segment on a side; <see cref="BodyNode.NONE"/> for values out of range.
    /// </summary>
    public static BodyNode ComposeFinger(FingerType finger, FingerSegmentType segment, Chirality chirality)
    {
        if (finger < FingerType.Thumb || finger > FingerType.Pinky || segment < FingerSegmentType.Metacarpal || segment > FingerSegmentType.Tip)
            return BodyNode.NONE;
        var first = chirality switch
        {
            Chirality.Left => BodyNode.LeftThumb_Metacarpal,
            Chirality.Right => BodyNode.RightThumb_Metacarpal,
            _ => BodyNode.NONE,
        };
        return first == BodyNode.NONE ? BodyNode.NONE : first + (int)finger * BodyNodeExtensions.SegmentsPerFinger + (int)segment;
    }
}
