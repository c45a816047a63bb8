using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>
/// A context storing the nested nodes of group scoping.
/// </summary>
public class NodeEnumerationContext
{
    /// <summary>
    /// Holds the root group plus every group on the current nesting path. Membership is what blocks
    /// re-entering a group.
    /// </summary>
    private HashSet<NodeGroup> enteredGroups = new();
    private List<INestedNode> nodePath = new();

    public int CurrentDepth => nodePath.Count;

    /// <summary>
    /// Gets the node that is currently being used as scope at a
    /// certain index in the node path.
    /// To get the total number of scope nodes, use <see cref="CurrentDepth"/>.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public INestedNode GetNodePath(int index) => nodePath[index];

    /// <summary>
    /// Starts a new context using a group as root. Can only be done when there are no other
    /// nested nodes in the context still.
    /// </summary>
    public void Begin(NodeGroup group)
    {
        if (enteredGroups.Count > 0)
            throw new InvalidOperationException("Cannot begin context, already has entered groups");
        // The root group is recorded so that a nested node pointing back at the root is refused
        // entry.
        enteredGroups.Add(group);
    }

    /// <summary>
    /// Finishes a root context. Can only be done when there are no other
    /// nested nodes in the context still.
    /// </summary>
    public void End()
    {
        if (nodePath.Count > 0)
            throw new InvalidOperationException("Cannot end context, node path is not empty");
        enteredGroups.Clear();
    }

    /// <summary>
    /// Tries to enter a nested node. Returns false when the node is already in the chained
    /// path. In this case do not enter any contents inside the node and skip to calling <see cref="ExitNestedNode(INestedNode)"/>
    /// directly. This is intentionally designed to prevent node execution recursion, as the
    /// VM implementations require stacklessness.
    /// </summary>
    public bool TryEnterNestedNode(INestedNode node)
    {
        // HashSet.Add returns false for a group already on the path. In that case the path is left
        // unchanged.
        if (enteredGroups.Add(node.TargetRuntime.Group))
        {
            nodePath.Add(node);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exits a nested node. Always must be after <see cref="TryEnterNestedNode(INestedNode)"/>, both when
    /// it returns true or false.
    /// </summary>
    public void ExitNestedNode(INestedNode node)
    {
        if (!enteredGroups.Contains(node.TargetRuntime.Group))
            throw new InvalidOperationException("Currently not in the node");
        // A node that was refused entry is not the last path entry: its group was entered higher up
        // the path or is the root, so there is nothing to undo.
        if (nodePath.Count == 0 || nodePath[^1] != node)
            return;
        enteredGroups.Remove(node.TargetRuntime.Group);
        // Removes the last path entry, which assumes exits happen in reverse order of entries.
        nodePath.RemoveAt(nodePath.Count - 1);
    }
}
