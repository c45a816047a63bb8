// Plain stand-in for the renderer's shared types, written for this project from the nodes that use them; not the renderer's code.
using System;
using System.Collections.Generic;

namespace Renderite.Shared;

/// <summary>
/// A side of the body. Nodes use <c>(Chirality)(-1)</c> for "no side".
/// </summary>
public enum Chirality
{
    Left,
    Right,
}

/// <summary>
/// The fingers of a hand, in the order their body nodes are laid out.
/// </summary>
public enum FingerType
{
    Thumb,
    Index,
    Middle,
    Ring,
    Pinky,
}

/// <summary>
/// The segments of a finger, from the hand outwards.
/// </summary>
public enum FingerSegmentType
{
    Metacarpal,
    Proximal,
    Intermediate,
    Distal,
    Tip,
}

/// <summary>
/// A tracked or skeletal part of a user's body. Sided nodes come in Left/Right pairs whose names
/// differ only in that prefix; each hand has five fingers of five segments, laid out finger by
/// finger in <see cref="FingerType"/> and <see cref="FingerSegmentType"/> order.
/// </summary>
public enum BodyNode
{
    NONE,
    Root,
    View,
    LeftController,
    RightController,

    Hips,
    Spine,
    Chest,
    UpperChest,
    Neck,
    Head,
    Jaw,
    LeftEye,
    RightEye,

    LeftShoulder,
    LeftUpperArm,
    LeftLowerArm,
    LeftHand,
    LeftPalm,
    LeftThumb_Metacarpal,
    LeftThumb_Proximal,
    LeftThumb_Intermediate,
    LeftThumb_Distal,
    LeftThumb_Tip,
    LeftIndexFinger_Metacarpal,
    LeftIndexFinger_Proximal,
    LeftIndexFinger_Intermediate,
    LeftIndexFinger_Distal,
    LeftIndexFinger_Tip,
    LeftMiddleFinger_Metacarpal,
    LeftMiddleFinger_Proximal,
    LeftMiddleFinger_Intermediate,
    LeftMiddleFinger_Distal,
    LeftMiddleFinger_Tip,
    LeftRingFinger_Metacarpal,
    LeftRingFinger_Proximal,
    LeftRingFinger_Intermediate,
    LeftRingFinger_Distal,
    LeftRingFinger_Tip,
    LeftPinky_Metacarpal,
    LeftPinky_Proximal,
    LeftPinky_Intermediate,
    LeftPinky_Distal,
    LeftPinky_Tip,

    RightShoulder,
    RightUpperArm,
    RightLowerArm,
    RightHand,
    RightPalm,
    RightThumb_Metacarpal,
    RightThumb_Proximal,
    RightThumb_Intermediate,
    RightThumb_Distal,
    RightThumb_Tip,
    RightIndexFinger_Metacarpal,
    RightIndexFinger_Proximal,
    RightIndexFinger_Intermediate,
    RightIndexFinger_Distal,
    RightIndexFinger_Tip,
    RightMiddleFinger_Metacarpal,
    RightMiddleFinger_Proximal,
    RightMiddleFinger_Intermediate,
    RightMiddleFinger_Distal,
    RightMiddleFinger_Tip,
    RightRingFinger_Metacarpal,
    RightRingFinger_Proximal,
    RightRingFinger_Intermediate,
    RightRingFinger_Distal,
    RightRingFinger_Tip,
    RightPinky_Metacarpal,
    RightPinky_Proximal,
    RightPinky_Intermediate,
    RightPinky_Distal,
    RightPinky_Tip,

    LeftUpperLeg,
    LeftLowerLeg,
    LeftFoot,
    LeftToes,
    RightUpperLeg,
    RightLowerLeg,
    RightFoot,
    RightToes,
}

/// <summary>
/// Sides, mirrors, fingers and the skeletal parent of body nodes.
/// </summary>
public static class BodyNodeExtensions
{
    /// <summary>
    /// Number of body nodes per finger, and of finger nodes per hand.
    /// </summary>
    public const int SegmentsPerFinger = 5;
    public const int FingerNodesPerHand = 5 * SegmentsPerFinger;

    private static readonly Dictionary<BodyNode, BodyNode> otherSide = BuildOtherSide();

    private static Dictionary<BodyNode, BodyNode> BuildOtherSide()
    {
        var result = new Dictionary<BodyNode, BodyNode>();
        foreach (BodyNode node in Enum.GetValues<BodyNode>())
        {
            string name = node.ToString();
            string? mirrored = name.StartsWith("Left", StringComparison.Ordinal) ? "Right" + name[4..]
                : name.StartsWith("Right", StringComparison.Ordinal) ? "Left" + name[5..] : null;
            if (mirrored != null)
                result[node] = Enum.Parse<BodyNode>(mirrored);
        }
        return result;
    }

    /// <summary>
    /// The side the node is on; <c>(Chirality)(-1)</c> for nodes on the body's middle.
    /// </summary>
    public static Chirality GetChirality(this BodyNode node) =>
        !otherSide.ContainsKey(node) ? (Chirality)(-1)
        : node.ToString().StartsWith("Left", StringComparison.Ordinal) ? Chirality.Left : Chirality.Right;

    /// <summary>
    /// The mirrored node; middle nodes are their own mirror.
    /// </summary>
    public static BodyNode GetOtherSide(this BodyNode node) => otherSide.TryGetValue(node, out var other) ? other : node;

    /// <summary>
    /// The node's counterpart on the given side; middle nodes stay as they are.
    /// </summary>
    public static BodyNode GetSide(this BodyNode node, Chirality side)
    {
        var chirality = node.GetChirality();
        return chirality == (Chirality)(-1) || chirality == side ? node : node.GetOtherSide();
    }

    /// <summary>
    /// The index of a finger node within its hand (0 to 24), with the hand's side; -1 for other nodes.
    /// </summary>
    public static int GetFingerNodeIndex(this BodyNode node, out Chirality chirality)
    {
        if (node >= BodyNode.LeftThumb_Metacarpal && node <= BodyNode.LeftPinky_Tip)
        {
            chirality = Chirality.Left;
            return node - BodyNode.LeftThumb_Metacarpal;
        }
        if (node >= BodyNode.RightThumb_Metacarpal && node <= BodyNode.RightPinky_Tip)
        {
            chirality = Chirality.Right;
            return node - BodyNode.RightThumb_Metacarpal;
        }
        chirality = (Chirality)(-1);
        return -1;
    }

    public static bool IsFinger(this BodyNode node) => node.GetFingerNodeIndex(out _) >= 0;

    /// <summary>
    /// The finger the node belongs to; <c>(FingerType)(-1)</c> for nodes that are not fingers.
    /// </summary>
    public static FingerType GetFingerType(this BodyNode node)
    {
        int index = node.GetFingerNodeIndex(out _);
        return index < 0 ? (FingerType)(-1) : (FingerType)(index / SegmentsPerFinger);
    }

    /// <summary>
    /// The segment of its finger the node is; <c>(FingerSegmentType)(-1)</c> for nodes that are not fingers.
    /// </summary>
    public static FingerSegmentType GetFingerSegmentType(this BodyNode node)
    {
        int index = node.GetFingerNodeIndex(out _);
        return index < 0 ? (FingerSegmentType)(-1) : (FingerSegmentType)(index % SegmentsPerFinger);
    }

    public static bool IsEye(this BodyNode node) => node is BodyNode.LeftEye or BodyNode.RightEye;

    /// <summary>
    /// The node this one hangs from in the skeleton, e.g. the previous finger segment, the hand of a
    /// metacarpal, the head of an eye; <see cref="BodyNode.NONE"/> for the root.
    /// </summary>
    public static BodyNode GetRelativeNode(this BodyNode node)
    {
        int finger = node.GetFingerNodeIndex(out var side);
        if (finger >= 0)
            return finger % SegmentsPerFinger == 0 ? BodyNode.LeftHand.GetSide(side) : node - 1;
        var chirality = node.GetChirality();
        var left = chirality == Chirality.Right ? node.GetOtherSide() : node;
        BodyNode parent = left switch
        {
            BodyNode.NONE or BodyNode.Root => BodyNode.NONE,
            BodyNode.View or BodyNode.LeftController or BodyNode.Hips => BodyNode.Root,
            BodyNode.Spine => BodyNode.Hips,
            BodyNode.Chest => BodyNode.Spine,
            BodyNode.UpperChest => BodyNode.Chest,
            BodyNode.Neck => BodyNode.UpperChest,
            BodyNode.Head => BodyNode.Neck,
            BodyNode.Jaw or BodyNode.LeftEye => BodyNode.Head,
            BodyNode.LeftShoulder => BodyNode.UpperChest,
            BodyNode.LeftUpperArm => BodyNode.LeftShoulder,
            BodyNode.LeftLowerArm => BodyNode.LeftUpperArm,
            BodyNode.LeftHand => BodyNode.LeftLowerArm,
            BodyNode.LeftPalm => BodyNode.LeftHand,
            BodyNode.LeftUpperLeg => BodyNode.Hips,
            BodyNode.LeftLowerLeg => BodyNode.LeftUpperLeg,
            BodyNode.LeftFoot => BodyNode.LeftLowerLeg,
            BodyNode.LeftToes => BodyNode.LeftFoot,
            _ => BodyNode.NONE,
        };
        return chirality == Chirality.Right ? parent.GetSide(Chirality.Right) : parent;
    }
}
