using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;

namespace ProtoFlux.Core
{
    /// <summary>
    /// A node group is a collection of <see cref="NodeRuntime"/>s, which must all
    /// run synchronously (e.g. a node group defines a full ProtoFlux tree of nodes
    /// which all execute at the same time, one after another).
    /// </summary>
    /// <remarks>
    /// When running operations, the node group acts mostly like a hub to all of its runtimes, delegating the
    /// changes to them.<br/>
    /// Note that it's possible for a node group to be included multiple times in other runtimes,
    /// so state from the runtimes which depend on it should never be re-used.
    /// </remarks>
    public class NodeGroup
    {
        private int _nodeAllocationCount = 0;
        private ChangeTrackingData changeTrackingData = new();

        /// <summary>
        /// Event which gets triggered when the change tracking data states gets marked as dirty
        /// </summary>
        public event Action<NodeGroup> ChangeTrackingInvalidated;

        /// <summary>
        /// Returns true if the change tracking data has been built for this group
        /// </summary>
        public bool ChangeTrackingBuilt { get; private set; }
        
        /// <summary>
        /// Returns true for if change tracking data is marked as dirty
        /// </summary>
        public bool ChangeTrackingDirty { get; private set; }

        /// <summary>
        /// Returns if the group requires a call to <see cref="RebuildChangeTrackingData"/> before
        /// any of the change tracking results can be used
        /// </summary>
        public bool RequiresRebuild => ChangeTrackingDirty || !ChangeTrackingBuilt;

        /// <summary>
        /// When true, change notifications are ignored by this group
        /// </summary>
        public bool IgnoreChanges { get; set; }

        /// <summary>
        /// Marks the change tracking data as dirty, which will result in a rebuild
        /// when any of the data is used
        /// </summary>
        public void MarkChangeTrackingDirty()
        {
            // Raises the event only on the clean-to-dirty transition, so repeated calls notify
            // once.
            if(!ChangeTrackingDirty)
            {
                ChangeTrackingDirty = true;
                ChangeTrackingInvalidated?.Invoke(this);
            }
        }

        /// <summary>
        /// Determines if the group indirectly contains the nested group
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public bool ContainsNestedGroup(NodeGroup group)
        {
            return changeTrackingData.NestedGroups.Contains(group);
        }

        /// <summary>
        /// A list of all nodes from the group which are configured to continuously produce changes.
        /// These need to be evaluated during each propagation
        /// </summary>
        public IReadOnlyList<ElementPath<INode>> ContinuousChanges => changeTrackingData.ContinuousChanges;

        /// <summary>
        /// All sources which can be marked as changed during group execution
        /// </summary>
        public Dictionary<ElementPath<IOutput>, OrderedSet<ElementPath<INode>>>.KeyCollection ActiveChangeSources => changeTrackingData.ChangeListeners.Keys;

        /// <summary>
        /// Returns false when changes are ignored; otherwise using unbuilt data is an error rather
        /// than a silent empty result.
        /// </summary>
        private bool CheckChangeTracking()
        {
            if (!IgnoreChanges)
            {
                if (!ChangeTrackingBuilt)
                    throw new InvalidOperationException($"Change tracking data is not built for group {this}");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called whenever an output is changed to which the group reacts to, to determine
        /// the nodes which need to be marked as changed in <paramref name="changedNodes"/>.
        /// </summary>
        /// <param name="output"></param>
        /// <param name="changedNodes"></param>
        public void OutputChanged(ElementPath<IOutput> output, HashSet<ElementPath<INode>> changedNodes)
        {
            if (!CheckChangeTracking())
                return;

            if(changeTrackingData.ChangeListeners.TryGetValue(output, out OrderedSet<ElementPath<INode>> nodes))
                foreach(var node in nodes)
                    changedNodes.Add(node);
        }

        /// <summary>
        /// Same as <see cref="OutputChanged(ElementPath{IOutput}, HashSet{ElementPath{INode}})"/>, but for sorted sets
        /// </summary>
        /// <param name="output"></param>
        /// <param name="changedNodes"></param>
        public void OutputChanged(ElementPath<IOutput> output, SortedSet<ElementPath<INode>> changedNodes)
        {
            if (!CheckChangeTracking())
                return;

            if (changeTrackingData.ChangeListeners.TryGetValue(output, out var nodes))
                foreach (var node in nodes)
                    changedNodes.Add(node);
        }

        /// <summary>
        /// Same as <see cref="OutputChanged(ElementPath{IOutput}, HashSet{ElementPath{INode}})"/>, but instead of reporting specific
        /// changes, it reports all nodes that are reachable from any change as changed.
        /// </summary>
        /// <param name="changedNodes"></param>
        public void AllChanged(HashSet<ElementPath<INode>> changedNodes)
        {
            if (!CheckChangeTracking())
                return;

            foreach (var (_, nodes) in changeTrackingData.ChangeListeners)
                foreach (var node in nodes)
                    changedNodes.Add(node);
        }

        /// <summary>
        /// Same as <see cref="OutputChanged(ElementPath{IOutput}, HashSet{ElementPath{INode}})"/>, but instead of reporting specific
        /// changes, it reports all nodes that are reachable from any change as changed.
        /// </summary>
        /// <param name="changedNodes"></param>
        public void AllChanged(SortedSet<ElementPath<INode>> changedNodes)
        {
            if (!CheckChangeTracking())
                return;

            foreach (var (_, nodes) in changeTrackingData.ChangeListeners)
                 foreach (var node in nodes)
                    changedNodes.Add(node);
        }

        /// <summary>
        /// Rebuilds the change tracking data, if needed
        /// </summary>
        public void RebuildChangeTrackingData()
        {
            if (!RequiresRebuild)
                return;

            // Marks the group unbuilt, so the build clears and reuses this group's own data
            // instance. Only this group is on the build stack here, so the build always commits.
            ChangeTrackingBuilt = false;
            BuildChangeTrackingData(new());
        }

        /// <summary>
        /// Creates/updates the change tracking data by traversing the node runtimes in the group
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        private ChangeTrackingData BuildChangeTrackingData(ChangeTrackingBuildContext context)
        {
            // Null signals a cycle back to a group already being built; callers must treat null
            // nested data as unknown.
            if (!context.TryNestInto(this))
                return null;

            ChangeTrackingData data;
            
            // if we've already been built, we need a new tracking data instance,
            // because otherwise we will break change propagation on any existing nested groups
            if (ChangeTrackingBuilt)
                data = new();
            else
            {
                // Reusing the instance is only done when unbuilt, since no other group can hold a
                // reference to valid data yet.
                data = changeTrackingData;
                data.Clear();
            }

            // Cache that speeds up some node
            // evaluation by remembering which sub-trees have already been evaluated
            Dictionary<IOutput, ChangeSourceInfo> infos = new();

            // Workspace that allows us to quickly produce info which triggers nested changes
            List<ChangeSourceInfo> infoSources = new();

            // Mapping of the nested nodes to the "flattened" data from their groups, so we can access the data from any
            // nested calls without recursion
            Dictionary<INestedNode, ChangeTrackingData> nestedData = new();

            HashSet<INode> removedListeners = new();

            // First pass resolves nested groups' data before the second pass needs it for outputs
            // and listeners.
            foreach(var runtime in runtimes)
            {
                for(int i=0;i<runtime.NodeCount;i++)
                {
                    // Track the nested nodes (remembering only the unique groups), which is useful for debugging
                    // and to build the connectivity graph here
                    var node = runtime.GetNodeGeneric(i);
                    if(node is INestedNode nested && nested.TargetGroup != null)
                    {
                        data.NestedGroups.Add(nested.TargetGroup);
                        ChangeTrackingData nestedDataForNode;

                        // If the nested group doesn't require a rebuild or isn't being processed currently, we can use its data synchronously
                        // Because the data represents the whole subtree, we don't need to replicate traversal of its nested
                        // nodes here
                        if (!nested.TargetGroup.RequiresRebuild && !context.ContainsCurrentlyProcessing(nested.TargetGroup))
                            nestedDataForNode = nested.TargetGroup.changeTrackingData;
                        // Build out the data ourselves if necessary
                        else
                            nestedDataForNode = nested.TargetGroup.BuildChangeTrackingData(context);
                        // Null entries are stored too, so lookups in the second pass and in
                        // GetChangeInfo never miss a nested node.
                        nestedData.Add(nested, nestedDataForNode);

                        // If part of the nested groups is being processed by this call, we need to copy those up, so they can also be moved up
                        if(nestedDataForNode != null)
                        {
                            foreach (var nestedGroup in nestedDataForNode.NestedGroups)
                                data.NestedGroups.Add(nestedGroup);
                        }
                    }
                }
            }

            // Traverse the runtimes again to build out the trees and dependencies
            foreach (var runtime in runtimes)
            {
                // Check all the outputs
                for(int i=0;i<runtime.DataExportsCount;i++)
                {
                    var output = runtime.GetValueExport(i);
                    // Add throws on a duplicate export, so each output must appear once across
                    // this group's runtimes.
                    data.ExportsInfo.Add(output, GetChangeInfo(output, infos, nestedData));
                }

                for(int i=0;i<runtime.NodeCount;i++)
                {
                    var node = runtime.GetNodeGeneric(i);
                    if(node is INestedNode nested)
                    {
                        nestedData.TryGetValue(nested, out var nData);
                        if(nData != null)
                        {
                            // The nested group is valid, we need to transfer the continuously changing parts and the nested dependencies between each other.
                            // The one complication is that we need to map the dependencies across the nested boundaries by building full node paths

                            removedListeners.Clear();

                            // Continuous changes are simple, we just need to nest down the state and re-add it to this group
                            foreach (var continuous in nData.ContinuousChanges)
                                data.ContinuousChanges.Add(continuous.Nest(node));

                            // Find all connections from imports to outputs from the nested node
                            foreach(var listeners in nData.ChangeListeners)
                            {
                                // Imports connect to the enclosing group, so they need translating
                                // rather than nesting.
                                if(listeners.Key.element.OwnerNode is DataImportNode)
                                {
                                    var import = nested.GetImportSource(listeners.Key.element);
                                    // A continuous import makes all its listeners continuous; they
                                    // are recorded in removedListeners so the next loop skips
                                    // them.
                                    if(import != null && GetChangeInfo(import, infos, nestedData).continuous)
                                    {
                                        // the import is continuously changing, we don't need to transfer the connections anymore. We directly add a continuous node
                                        foreach(var source in listeners.Value)
                                        {
                                            data.ContinuousChanges.Add(source.Nest(node));
                                            removedListeners.Add(source.element);
                                        }
                                    }
                                }
                            }

                            // Find all change connections across the nested import points
                            foreach (var listeners in nData.ChangeListeners)
                            {
                                // Runs after the continuous pass above so removedListeners is
                                // complete before any listener is registered.
                                if (listeners.Key.element.OwnerNode is DataImportNode)
                                { 
                                    var import = nested.GetImportSource(listeners.Key.element);
                                    if (import != null)
                                    {
                                        var info = GetChangeInfo(import, infos, nestedData);

                                        // The import needs to produce changes at all and we already deal with continuous imports (continuous inputs)
                                        if(info.ProducesChanges && !info.continuous)
                                        {
                                            foreach(var source in listeners.Value)
                                            {
                                                // we already removed the indirect nodes
                                                if (removedListeners.Contains(source.element))
                                                    continue;

                                                var nestedSource = source.Nest(node);

                                                // Each outer output driving the import now directly
                                                // triggers the inner node, via its full nested path.
                                                foreach(var change in info.outputs)
                                                    data.RegisterListener(change, nestedSource);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // internal connections we just nest and re-add
                                    var nestedOutput = listeners.Key.Nest(node);
                                    foreach (var source in listeners.Value)
                                    {
                                        if(!removedListeners.Contains(source.element))
                                            data.RegisterListener(nestedOutput, source.Nest(node));
                                    }
                                }
                            }
                        }
                    }
                    // The node listens to changes at least on some inputs and we're not a nested node
                    else if (node.ListensToChanges)
                    {
                        // Reused per node to avoid allocating a list for each one.
                        infoSources.Clear();

                        for (int j=0;j<node.InputCount;j++)
                        {
                            if (node.IsInputListeningToChanges(j))
                            {
                                var source = node.GetInputSource(j);
                                if (source != null)
                                {
                                    var info = GetChangeInfo(source, infos, nestedData);
                                    if (info.ProducesChanges)
                                    {
                                        if(info.continuous)
                                        {
                                            // One of the inputs continuously changes, no need to register any other input groups as we just need to evaluate the node continuously
                                            infoSources.Clear();
                                            data.ContinuousChanges.Add(new(node));
                                            // A single continuous input makes the node continuous,
                                            // so remaining inputs are not checked.
                                            break;
                                        }
                                        else
                                            infoSources.Add(info);
                                    }
                                }
                            }
                        }

                        // Build out and register the per-input dependencies.
                        // This might create duplicate connections, but that is okay
                        if(infoSources.Count > 0)
                            foreach(var info in infoSources)
                                foreach (var key in info.outputs)
                                    data.RegisterListener(key, new(node));
                    }
                }
            }

            // Must precede the HasConflicts check so this group's own conflict entry is removed
            // first.
            context.NestOut(this);

            // We only want to set this group as valid and assign the data if we checked all the nested paths
            if(!context.HasConflicts)
            {
                // Committed only without conflicts; otherwise the data is partial because a cycle
                // cut the traversal short.
                changeTrackingData = data;
                ChangeTrackingBuilt = true;
                ChangeTrackingDirty = false;
            }
            // This scenario is a bit sketchy, since it will make this group invalidated.
            // What should instead happen is that the completion of both groups should trigger a rebuild of both of them
            else if(changeTrackingData == data)
            {
                // in this scenario we just have to re-allocate the tracking data (since the passed list is owned by this group)
                changeTrackingData = new();
            }

            // Sorting happens even for uncommitted data, since the caller still consumes it.
            data.Sort();
            return data;
        }

        /// <summary>
        /// Determines the change source info of an output, caching the results
        /// </summary>
        /// <param name="output"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        private ChangeSourceInfo GetChangeInfo(IOutput output, Dictionary<IOutput, ChangeSourceInfo> infos,
            Dictionary<INestedNode, ChangeTrackingData> nestedData)
        {
            // The outputs a highly overlapping in practice, so this avoids multiple recursive calls and re-allocation of the same data
            if (infos.TryGetValue(output, out var info))
                return info;

            var owner = output.OwnerNode;

            // The output is coming from an import, so it's just a single known output that produces a change
            if (owner is DataImportNode)
            {
                // An import is itself the change source, with nothing further upstream inside this
                // group.
                info.Add(output);
            }
            else if(owner is INestedNode nested)
            {
                if (nestedData.TryGetValue(nested, out var nData))
                {
                    if (nData == null)
                        CombineInputs(owner, ref info, infos, nestedData);
                    else
                    {
                        var targetExport = nested.GetTargetExport(output);
                        // Indexer throws if the export was not recorded in the nested build.
                        var targetInfo = nData.ExportsInfo[targetExport];

                        // one of the nested outputs is continuous, that's all it needs to know
                        if (targetInfo.continuous)
                            info = targetInfo;
                        // depending on the nested group structure we may encounter data exports which produce no changes at all,
                        // and this info can be dropped
                        else if (targetInfo.ProducesChanges)
                        {
                            // Starts false because info may have adopted a shared list from a
                            // cached entry.
                            bool alloc = false;
                            foreach (var change in targetInfo.outputs)
                            {
                                // the nested internal output comes from an import, so we need to jump up back into this group
                                if (change.element.OwnerNode is DataImportNode)
                                {
                                    // find the inner node that is actually connected to the import
                                    var source = nested.GetImportSource(change.element);

                                    // this shouldn't happen, but can be a fallback for partially complete states
                                    if (source == null)
                                        continue;

                                    var sourceInfo = GetChangeInfo(source, infos, nestedData);

                                    // combine the paths together, and if we continuously change, we abort
                                    if (!info.Combine(sourceInfo, ref alloc))
                                        break;
                                }
                                // we're connected to an internal output, combine it with the node space in this group
                                else
                                    info.Combine(change.Nest(owner), ref alloc);
                            }
                        }
                    }
                }
            }
            else // linear output
            {
                // Check if this is a special node that relies on continuous change
                int index = NodeHelper.FindLinearOutputIndex(output);
                bool combine = true;
                // Passthrough adds nothing itself and only inherits its inputs' sources;
                // Individual also inherits them.
                switch(owner.GetOutputChangeType(index))
                {
                    case OutputChangeSource.Continuous:
                        info.SetContinuous();
                        combine = false; // early out, no ned to combine with inputs
                        break;
                    case OutputChangeSource.Individual:
                        info.Add(output);
                        break;
                    case OutputChangeSource.Passthrough:
                        break;
                    default:
                        throw new NotImplementedException("Unsupported change source type");
                }

                if(combine)
                    CombineInputs(owner, ref info, infos, nestedData);
            }

            // Cached before returning; a cycle through outputs would recurse without bound since
            // the entry is added only at the end.
            infos.Add(output, info);
            return info;
        }

        /// <summary>
        /// Combines the output info from all the inputs of the node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="info"></param>
        /// <param name="infos"></param>
        private void CombineInputs(INode node, ref ChangeSourceInfo info, Dictionary<IOutput, ChangeSourceInfo> infos,
            Dictionary<INestedNode, ChangeTrackingData> nestedData)
        {
            // False because info can adopt a cached list by reference during the first Combine.
            bool alloc = false;
            for (int i = 0; i < node.InputCount; i++)
            {
                var source = node.GetInputSource(i);
                if (source != null)
                {
                    var sourceInfo = GetChangeInfo(source, infos, nestedData);

                    // We need to keep track if the info we had coming out of this allocation actually meaningfully changes the outer info.
                    // If the inner info is continuous, that supersedes everything and we don't even need to check any other inputs
                    if (!info.Combine(sourceInfo, ref alloc))
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the change tracking info in a human readable format
        /// </summary>
        /// <returns></returns>
        public string DebugChangeTrackingData()
        {
            return changeTrackingData.ToString();
        }

        /// <summary>
        /// Prints the node of the group as a human readable diagram
        /// </summary>
        /// <returns></returns>
        public string PrintDebugStructure()
        {
            StringBuilder builder = new();
            builder.AppendLine(Name);
            foreach(var runtime in runtimes)
                PrintRuntime(builder, runtime, 1);
            return builder.ToString();
        }

        private void PrintRuntime(StringBuilder str, NodeRuntime runtime, int indent)
        {
            Indent(str, indent);
            str.AppendLine($"{ReflectionHelper.GetNiceTypeName(runtime.GetType())} ({runtime.NodeCount} nodes)");
            for(int i=0;i<runtime.NodeCount;i++)
                PrintNode(str, runtime.GetNodeGeneric(i), indent+1);
        }

        private void PrintNode(StringBuilder str, INode node, int indent)
        {
            Indent(str, indent);
            str.AppendLine($"[{node.IndexInGroup}] {ReflectionHelper.GetNiceTypeName(node.GetType())}");
            if(node.FixedInputCount > 0)
            {
                Indent(str, indent + 1);
                str.AppendLine($"Inputs:");
                for(int i=0;i<node.FixedInputCount;i++)
                {
                    var input = node.GetInputSource(i);
                    if(input != null)
                    {
                        Indent(str, indent + 2);
                        str.AppendLine(
                            $"{node.GetInputName(i)}: {PrintInputSource(input)}");
                    }
                }
            }
            if (node.DynamicInputCount > 0)
            {
                Indent(str, indent + 1);
                str.AppendLine($"Dynamic Inputs:");
                for(int i=0;i<node.DynamicInputCount;i++)
                {
                    var inputs = node.GetInputList(i);
                    Indent(str, indent + 2);
                    str.AppendLine($"{node.GetInputListName(i)} (Count: {inputs.Count})");

                    for(int j=0;j<inputs.Count;j++)
                    {
                        Indent(str, indent + 3);
                        var input = inputs.GetInputSource(j);
                        str.AppendLine($"{j}: {PrintInputSource(input)}");
                    }
                }
            }
            if(node.FixedImpulseCount > 0)
            {
                Indent(str, indent + 1);
                str.AppendLine($"Impulses:");
                for(int i = 0; i < node.FixedImpulseCount; i++)
                {
                    var impulse = node.GetImpulseTarget(i);
                    if(impulse != null)
                    {
                        Indent(str, indent + 2);
                        str.AppendLine(
                            $"{node.GetImpulseName(i)}: {PrintImpulseTarget(impulse)}"
                        );
                    }
                }
            }
            if (node.DynamicImpulseCount > 0)
            {
                Indent(str, indent + 1);
                str.AppendLine($"Dynamic Impulses:");
                for (int i = 0; i < node.DynamicImpulseCount; i++)
                {
                    var impulses = node.GetImpulseList(i);
                    Indent(str, indent + 2);
                    str.AppendLine($"{node.GetImpulseListName(i)} (Count: {impulses.Count})");
                    for (int j = 0; j < impulses.Count; j++)
                    {
                        Indent(str, indent + 3);
                        var impulse = impulses.GetImpulseTarget(j);
                        str.AppendLine($"{j}: {PrintImpulseTarget(impulse)}");
                    }
                }
            }
        }

        private string PrintInputSource(IOutput source)
        {
            if (source == null)
                return "(none)";
            NodeHelper.FindOutputIndex(source, out int nodeIndex, out int listIndex);

            // listIndex >= 0 means the output lives in an output list and nodeIndex is its
            // position within that list.
            string nodeName = listIndex >= 0 ? $"{source.OwnerNode.GetOutputListName(listIndex)}[{nodeIndex}]" : source.OwnerNode.GetOutputName(nodeIndex) ?? "";
            return $"{nodeName} on [{source.OwnerNode.IndexInGroup}] {ReflectionHelper.GetNiceTypeName(source.OwnerNode.GetType())} (Type: {source.OutputType} - {source.OutputDataClass})";
        }

        private string PrintImpulseTarget(IOperation target)
        {
            if (target == null)
                return "(none)";
            NodeHelper.FindOperationIndex(target, out int nodeIndex, out int listIndex);
            string impName = listIndex >= 0 ? $"{target.OwnerNode.GetOperationList(listIndex)}[{nodeIndex}]" : $"{target.OwnerNode.GetOperation(nodeIndex)}";
            return $"{impName} on [{target.OwnerNode.IndexInGroup}] {ReflectionHelper.GetNiceTypeName(target.OwnerNode.GetType())}";
        }

        private void Indent(StringBuilder str, int indent)
        {
            // Indent is drawn with one dash per level, e.g. level 3 prints "---".
            for(int i=0;i<indent;i++)
                str.Append('-');
        }

        /// <summary>
        /// Name of the group
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The number of runtimes in this group
        /// </summary>
        public int RuntimeCount => runtimes.Count;

        private List<NodeRuntime> runtimes = new();

        /// <summary>
        /// Enumerates the node runtimes in the group, in execution order
        /// </summary>
        public IEnumerable<NodeRuntime> Runtimes => runtimes;

        /// <summary>
        /// Returns the <see cref="NodeRuntime"/> at the provided index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public NodeRuntime GetRuntime(int index)
        {
            return runtimes[index];
        }

        /// <summary>
        /// The total number of node across all the runtimes
        /// </summary>
        public int TotalNodeCount => runtimes.Sum(r => r.NodeCount);

        /// <summary>
        /// Creates a new node group with the provided name
        /// </summary>
        /// <param name="name"></param>
        public NodeGroup(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Adds a new <see cref="NodeRuntime"/> to the group
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        public R AddRuntime<R>() where R : NodeRuntime, new()
        {
            R r = new R();
            r.Init(this);
            runtimes.Add(r);
            return r;
        }

        /// <summary>
        /// Finds a <see cref="NodeRuntime"/> of the specified exact type
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        public R GetRuntime<R>() where R : NodeRuntime
        {
            foreach(var runt in runtimes)
            {
                if (runt is R r)
                    return r;
            }
            return null;
        }

        internal int GetNodeAllocationIndex()
        {
            // Post-increment hands out 0, 1, 2, ... in allocation order; it is never reset.
            return _nodeAllocationCount++;
        }

        /// <summary>
        /// Enumerates all nodes of the provided generic type within all runtimes and calls the action with each of them.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="cache"></param>
        public void ForeachNode<T>(NodeEnumerationAction<T> action, bool cache) where T : INode
        {
            // A fresh context scopes enumeration to this call.
            ForeachNode(action, new NodeEnumerationContext(), cache);
        }

        /// <summary>
        /// Enumerates all nodes of the provided generic type within all runtimes and calls the action with each of them.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="context"></param>
        /// <param name="cache"></param>
        public void ForeachNode<T>(NodeEnumerationAction<T> action, NodeEnumerationContext context, bool cache) where T : INode
        {
            // Begin and End bracket the runtimes so the context can track entering this group.
            context.Begin(this);
            foreach (var runtime in runtimes)
                runtime.ForeachNode(action, context, cache);
            context.End();
        }

        /// <summary>
        /// The current string representation of the node group (usually just its name)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"Node Group \"{Name}\"";
        }
    }
}
