/*
 * Builds reverse-connection indexes for a node group and walks the connected node network
 * depth-first from a starting node, in the directions chosen on a query context.
 * NodeQueryAcceleration scans every node of every runtime in the group once and records, for each
 * node, which nodes read its outputs, impulse into it or reference it. NodeQueryContext holds the
 * direction flags, filters, the visited map and the loop set, and EnumerateNodes calls
 * EnsureAllocatedStructures, then BeginWalkingNode before recursing and FinishWalkingNode
 * afterwards. The index is built only when a reverse direction is requested and only if none
 * exists yet, so it reflects the group as it was at first use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core;

/// <summary>
/// Provides an easy interface in lru functions to select certain subsets of the
/// nodes in the connected network.
/// </summary>
public class NodeQueryAcceleration
{
    public NodeGroup Group { get; private set; }

    /// <summary>
    /// Maps a node to the nodes that have an input connected to one of its outputs.
    /// </summary>
    private Dictionary<INode, HashSet<INode>> evaluatingNodes = new Dictionary<INode, HashSet<INode>>();
    /// <summary>
    /// Maps a node to the nodes that have an impulse targeting one of its operations.
    /// </summary>
    private Dictionary<INode, HashSet<INode>> impulsingNodes = new Dictionary<INode, HashSet<INode>>();
    /// <summary>
    /// Maps a node to the nodes holding a fixed reference to it.
    /// </summary>
    private Dictionary<INode, HashSet<INode>> referencingNodes = new Dictionary<INode, HashSet<INode>>();

    public NodeQueryAcceleration(NodeGroup group)
    {
        Group = group;
        // The indexes are filled once here, so they are a snapshot; nodes or connections changed
        // later are not reflected.
        Build();
    }

    private void Build()
    {
        // Each connection is stored inverted: if node B's input reads an output owned by A, B is
        // added to evaluatingNodes[A], which lets the walk go from A to B.
        foreach (NodeRuntime runtime in Group.Runtimes)
        {
            for (int i = 0; i < runtime.NodeCount; i++)
            {
                INode node = runtime.GetNodeGeneric(i);
                for (int j = 0; j < node.InputCount; j++)
                {
                    IOutput? source = node.GetInputSource(j);
                    // Unconnected inputs are skipped, and because the value is a set, B reading
                    // two outputs of A is recorded once.
                    if (source?.OwnerNode != null)
                    {
                        if (!evaluatingNodes.TryGetValue(source.OwnerNode, out HashSet<INode>? set))
                        {
                            set = new HashSet<INode>();
                            evaluatingNodes.Add(source.OwnerNode, set);
                        }
                        set.Add(node);
                    }
                }

                for (int j = 0; j < node.ImpulseCount; j++)
                {
                    IOperation? impulse = node.GetImpulseTarget(j);
                    if (impulse?.OwnerNode != null)
                    {
                        if (!impulsingNodes.TryGetValue(impulse.OwnerNode, out HashSet<INode>? set))
                        {
                            set = new HashSet<INode>();
                            impulsingNodes.Add(impulse.OwnerNode, set);
                        }
                        set.Add(node);
                    }
                }

                for (int i2 = 0; i2 < node.FixedReferenceCount; i2++)
                {
                    INode? reference = node.GetReferenceTarget(i2);
                    if (reference != null)
                    {
                        if (!referencingNodes.TryGetValue(reference, out HashSet<INode>? set))
                        {
                            set = new HashSet<INode>();
                            referencingNodes.Add(reference, set);
                        }
                        set.Add(node);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unknown nodes give an empty array instead of throwing; a known node gives the index's own
    /// set, not a copy.
    /// </summary>
    public IEnumerable<INode> GetEvaluatingNodes(INode node) 
        => evaluatingNodes.TryGetValue(node, out HashSet<INode>? value)
            ? value : Array.Empty<INode>();

    public IEnumerable<INode> GetImpulsingNodes(INode node)
        => impulsingNodes.TryGetValue(node, out HashSet<INode>? value)
            ? value : Array.Empty<INode>();

    public IEnumerable<INode> GetReferencingNodes(INode node)
        => referencingNodes.TryGetValue(node, out HashSet<INode>? value)
            ? value : Array.Empty<INode>();
}

/// <summary>
/// Management of the scanning of the currently connected network for certain nodes in
/// specific directions.
/// </summary>
public class NodeQueryContext
{
    /// <summary>
    /// The first three flags follow a node's own outgoing connections; the last three follow the
    /// reverse index.
    /// </summary>
    public bool WalkEvaluationInputs;
    public bool WalkImpulseTargets;
    public bool WalkReferences;
    public bool WalkEvaluatingNodes;
    public bool WalkImpulsingNodes;
    public bool WalkReferencingNodes;
    /// <summary>
    /// When set, nodes of any other runtime are neither yielded nor walked through.
    /// </summary>
    public NodeRuntime? OnlyRuntime;
    /// <summary>
    /// A node rejected by the filter is neither yielded nor walked through, so it also cuts off
    /// anything reachable only through it.
    /// </summary>
    public Predicate<INode> NodeFilter;

    /// <summary>
    /// Presence means the node was reached; true while it is still on the current recursion path,
    /// false once its walk has finished.
    /// </summary>
    public Dictionary<INode, bool>? WalkedNodes;
    /// <summary>
    /// Nodes reached again while still on the recursion path, meaning the walk followed a cycle.
    /// </summary>
    public HashSet<INode>? LoopNodes;
    public NodeQueryAcceleration? Acceleration;

    /// <summary>
    /// When true, a step that would go straight back over the connection just used to arrive is
    /// skipped.
    /// </summary>
    public bool SkipWalkingBack = true;

    public bool RequiresAcceleration => WalkEvaluatingNodes || WalkImpulsingNodes || WalkReferencingNodes;
    public bool DetectedAnyLoops => LoopNodes?.Count > 0;

    /// <summary>
    /// Called for every node, but allocates only on first use; the index is built from this node's
    /// group, so its Runtime must be set.
    /// </summary>
    public void EnsureAllocatedStructures(INode node)
    {
        WalkedNodes ??= new Dictionary<INode, bool>();
        if (Acceleration == null && RequiresAcceleration)
        {
            Acceleration = new NodeQueryAcceleration(node.Runtime!.Group);
        }
    }

    /// <summary>
    /// Returns true only on the first visit. Example: with inputs A reads B, B reads C, C reads A,
    /// walking inputs from A reaches C, then A while A is still true, so A goes into LoopNodes.
    /// </summary>
    public bool BeginWalkingNode(INode node)
    {
        if (WalkedNodes!.TryGetValue(node, out bool visiting))
        {
            if (visiting)
            {
                LoopNodes ??= new HashSet<INode>();
                LoopNodes.Add(node);
            }
            return false;
        }
        WalkedNodes.Add(node, true);
        return true;
    }

    public void FinishWalkingNode(INode node)
    {
        // Marking finished rather than removing keeps later revisits from other branches returning
        // false without being counted as loops.
        WalkedNodes![node] = false;
    }

    /// <summary>
    /// Walk all connections - inputs, expression inputs, impulses, references, and in reverse mode, currently connected inputs,
    /// evaluation targets, impulse sources, and reference sources.
    /// </summary>
    public void SetWalkAll()
    {
        SetWalkAllEvaluation();
        SetWalkAllImpulses();
        SetWalkAllReferences();
    }

    /// <summary>
    /// Walk all evaluation connections - inputs and expression inputs, and in reverse mode, currently connected inputs,
    /// evaluation targets.
    /// </summary>
    public void SetWalkAllEvaluation()
    {
        WalkEvaluationInputs = true;
        WalkEvaluatingNodes = true;
    }

    /// <summary>
    /// Walk all evaluation connections - impulse targets, and in reverse mode, currently impulse sources.
    /// </summary>
    public void SetWalkAllImpulses()
    {
        WalkImpulseTargets = true;
        WalkImpulsingNodes = true;
    }

    /// <summary>
    /// Walk all reference connections, and in reverse mode, currently referencing references.
    /// </summary>
    public void SetWalkAllReferences()
    {
        WalkReferences = true;
        WalkReferencingNodes = true;
    }
}

public static class NodeQueryHelper
{ 
    /// <summary>
    /// Enumerate all connected and reference nodes.
    /// </summary>
    public static IEnumerable<INode> EnumerateNodes(this INode node, NodeQueryContext context, INode? sourceNode = null, SourceElement sourceElementType = SourceElement.NONE, object? sourceElement = null)
    {
        // Rejected nodes return before the visited map is touched, so they stay unrecorded and can
        // be reached again later.
        if (context.OnlyRuntime != null && node.Runtime != context.OnlyRuntime)
        {
            yield break;
        }

        if (context.NodeFilter != null && !context.NodeFilter(node))
        {
            yield break;
        }

        // Must come before BeginWalkingNode, which relies on WalkedNodes being allocated.
        context.EnsureAllocatedStructures(node);
        
        if (!context.BeginWalkingNode(node))
        {
            yield break;
        }

        // The starting node is not yielded, only nodes reached from it; every other node is
        // yielded before its own neighbours.
        if (sourceNode != null)
        {
            yield return node;
        }

        if (context.WalkEvaluationInputs)
        {
            for (int i = 0; i < node.InputCount; i++)
            {
                IOutput? input = node.GetInputSource(i);
                if (input != null)
                {
                    // Coming from S with SourceElement.Output means this node was found as an
                    // evaluator of S; reading S again here would step straight back, and since S
                    // is still marked as being walked, it would wrongly be reported as a loop.
                    if (!context.SkipWalkingBack || input.OwnerNode != sourceNode || sourceElementType != SourceElement.Output)
                    {
                        // Passing this node and Input lets the child recognise the way back in its
                        // own checks.
                        foreach (INode subNode in input.OwnerNode.EnumerateNodes(context, node, SourceElement.Input, null))
                        {
                            yield return subNode!;
                        }
                    }
                }
            }
        }
        if (context.WalkImpulseTargets)
        {
            for (int i = 0; i < node.ImpulseCount; i++)
            {
                IOperation? input = node.GetImpulseTarget(i);
                if (input != null)
                {
                    // Action is what a reverse impulse step passes, so it marks an arrival through
                    // this very impulse.
                    if (!context.SkipWalkingBack || input.OwnerNode != sourceNode || sourceElementType != SourceElement.Action)
                    {
                        foreach (INode subNode in input.OwnerNode.EnumerateNodes(context, node, SourceElement.Impulse, null))
                        {
                            yield return subNode!;
                        }
                    }
                }
            }
        }
        if (context.WalkReferences)
        {
            for (int i = 0; i < node.FixedReferenceCount; i++)
            {
                INode? reference = node.GetReferenceTarget(i);
                if (reference != null)
                {
                    // ReferencingNode is what a reverse reference step passes, pairing with
                    // Reference below.
                    if (!context.SkipWalkingBack || reference != sourceNode || sourceElementType != SourceElement.ReferencingNode)
                    {
                        foreach (INode subNode in reference.EnumerateNodes(context, node, SourceElement.Reference, null))
                        {
                            yield return subNode!;
                        }
                    }
                }
            }
        }

        if (context.WalkEvaluatingNodes)
        {
            // Relies on EnsureAllocatedStructures having built the index because a reverse flag
            // was set.
            foreach (INode evaluatingNode in context.Acceleration!.GetEvaluatingNodes(node))
            {
                if (!context.SkipWalkingBack || evaluatingNode != sourceNode || sourceElementType != SourceElement.Input)
                {
                    foreach (INode subNode in evaluatingNode.EnumerateNodes(context, node, SourceElement.Output, null))
                    {
                        yield return subNode!;
                    }
                }
            }
        }
        if (context.WalkImpulsingNodes)
        {
            foreach (INode evaluatingNode in context.Acceleration!.GetImpulsingNodes(node))
            {
                if (!context.SkipWalkingBack || evaluatingNode != sourceNode || sourceElementType != SourceElement.Impulse)
                {
                    foreach (INode subNode in evaluatingNode.EnumerateNodes(context, node, SourceElement.Action, null))
                    {
                        yield return subNode!;
                    }
                }
            }
        }
        if (context.WalkReferencingNodes)
        {
            foreach (INode evaluatingNode in context.Acceleration!.GetReferencingNodes(node))
            {
                if (!context.SkipWalkingBack || evaluatingNode != sourceNode || sourceElementType != SourceElement.Reference)
                {
                    foreach (INode subNode in evaluatingNode.EnumerateNodes(context, node, SourceElement.ReferencingNode, null))
                    {
                        yield return subNode!;
                    }
                }
            }
        }
        // Runs only if the caller iterates to the end; stopping the enumeration early leaves this
        // node marked as still being walked.
        context.FinishWalkingNode(node);
    }
}
