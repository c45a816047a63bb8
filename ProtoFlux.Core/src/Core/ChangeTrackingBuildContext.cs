using System;
using System.Collections.Generic;
using System.Linq;

namespace ProtoFlux.Core;

/// <summary>
/// Helper class which contains context data for the build method for the change tracking data
/// </summary>
internal class ChangeTrackingBuildContext
{
    /// <summary>
    /// Groups on the current build recursion stack, used to detect cycles between nested groups.
    /// </summary>
    private HashSet<NodeGroup> _currentlyProcessing = new();
    /// <summary>
    /// Groups re-entered while already on the stack; a build only commits its data when this set is
    /// empty.
    /// </summary>
    private HashSet<NodeGroup> _currentConflicts = new();

    /// <summary>
    /// Returns true if there are any group conflicts. Note that this only becomes valid
    /// after processing a group
    /// </summary>
    public bool HasConflicts => _currentConflicts.Count > 0;

    /// <summary>
    /// Returns true if a certain group is currently being processed
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public bool ContainsCurrentlyProcessing(NodeGroup group)
    {
        // The check relies on the group's built NestedGroups set, so unbuilt data would give a
        // meaningless answer.
        if (!group.ChangeTrackingBuilt)
            throw new InvalidOperationException("Cannot check if the change tracking data hasn't been built");

        foreach (var existing in _currentlyProcessing)
            if (group.ContainsNestedGroup(existing))
                return true;
        return false;
    }

    /// <summary>
    /// Attempts to nest the processing into a node group
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public bool TryNestInto(NodeGroup group)
    {
        // A failed add means the group is already being built higher up the stack, i.e. a cycle.
        if (!_currentlyProcessing.Add(group))
        {
            _currentConflicts.Add(group); // remember the group that conflicts
            return false;
        }
        return true;
    }

    /// <summary>
    /// Removes a nested group from the current nesting state, and removes it from conflicts
    /// </summary>
    /// <param name="group"></param>
    public void NestOut(NodeGroup group)
    {
        _currentlyProcessing.Remove(group);
        // Clearing the conflict here means HasConflicts, read right after NestOut, reflects
        // conflicts only from groups still on the stack.
        _currentConflicts.Remove(group);
    }
}
