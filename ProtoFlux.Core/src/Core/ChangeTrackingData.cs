using System;
using System.Collections.Generic;
using System.Linq;

namespace ProtoFlux.Core;

/// <summary>
/// Contains data about change tracking, compiled from a node group
/// </summary>
internal class ChangeTrackingData
{
    /// <summary>
    /// Holds every group reachable through nesting, flattened across all depths, so containment
    /// checks need no recursion.
    /// </summary>
    public readonly HashSet<NodeGroup> NestedGroups = new();
    public readonly List<ElementPath<INode>> ContinuousChanges = new();
    /// <summary>
    /// Maps a change source to the nodes to re-evaluate; OrderedSet drops duplicate registrations
    /// of the same node.
    /// </summary>
    public readonly Dictionary<ElementPath<IOutput>, OrderedSet<ElementPath<INode>>> ChangeListeners = new();

    /// <summary>
    /// Keyed by this group's exports, so enclosing groups can resolve what drives a nested node's
    /// output without traversing it.
    /// </summary>
    public readonly Dictionary<IOutput, ChangeSourceInfo> ExportsInfo = new();

    /// <summary>
    /// Sorts the current state by node registration order, so partially ordered nodes can be processed in a deterministic order
    /// </summary>
    public void Sort()
    {
        // Only ContinuousChanges is sorted; listener sets keep their insertion order.
        ContinuousChanges.Sort();
    }

    /// <summary>
    /// Registers a certain node to subscribe to changes for a certain output
    /// </summary>
    /// <param name="output"></param>
    /// <param name="node"></param>
    public void RegisterListener(ElementPath<IOutput> output, ElementPath<INode> node)
    {
        if (!ChangeListeners.TryGetValue(output, out var nodes))
        {
            nodes = [];
            ChangeListeners.Add(output, nodes);
        }
        nodes.Add(node);
    }

    /// <summary>
    /// Clears the current state
    /// </summary>
    public void Clear()
    {
        NestedGroups.Clear();
        ContinuousChanges.Clear();
        ChangeListeners.Clear();
        ExportsInfo.Clear();
    }

    /// <inheritdoc/>
    public override string ToString()=>
        $"NestedGroups: {string.Join(", ", NestedGroups)}\n" +
        $"ContinuousChanges:\n{string.Join("\n", ContinuousChanges.Select(v=>$"\t{v}"))}\n" +
        $"ChangeListeners:\n{string.Join("\n", ChangeListeners.Select(e=>$"\n{e.Key}:\n{string.Join("\n", e.Value.Select(v=>$"\t\t{v}"))}"))}";
}
