using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace ProtoFlux.Core;

/// <summary>
/// A runtime that can compile the nodes of a specific type.
/// Each NodeRuntime defines a seperate group of types
/// that form its own indepenent node graph.
/// Different NodeRuntimes can be bridged by
/// <see cref="ICast">Casting Nodes</see> with their respective
/// functions.
/// </summary>
public abstract class NodeRuntime<N>: NodeRuntime where N: class, INode
{
    /// <summary>
    /// Nodes are kept in insertion order until SortNodesByIndex reorders them by their index in the
    /// group.
    /// </summary>
    private List<N> nodes = new List<N>();
    /// <summary>
    /// Per-type query results keyed by the requested node type. Each stored list is a List&lt;T&gt;
    /// for that key's T, so the cast when reading it back holds.
    /// </summary>
    private ConcurrentDictionary<Type, System.Collections.IList> cachedNodeTypes = new();
    /// <summary>
    /// Built lazily on the first cached call. Node changes in this class do not reset it, so
    /// callers that use the cache must not expect it to see later node changes.
    /// </summary>
    private List<IExecutionNestedNode>? cachedNestedNodes;

    public static bool IsCompatibleNodeType(Type type) => typeof(N).IsAssignableFrom(type);

    public override int NodeCount => nodes.Count;
    public IEnumerable<N> Nodes => nodes;

    public N GetNode(int index) => nodes[index];

    public override INode GetNodeGeneric(int index) => nodes[index];
    public void AddNode(N node)
    {
        // A node is owned by exactly one runtime. Initialize binds it here and assigns a
        // group-wide allocation index.
        if (node.Runtime != null)
            throw new InvalidOperationException("Node already belongs to a runtime and cannot be added");
        node.Initialize(this, Group.GetNodeAllocationIndex());
        nodes.Add(node);
        ClearQueryCaches();
    }

    public T AddNode<T>() where T: N, new()
    {
        T node = new T();
        AddNode(node);
        return node;
    }

    public override INode AddNode(Type type)
    {
        Type? compatibleType = GetCompatibleNodeType(type);
        if (compatibleType is null)
            throw new ArgumentException($"Node of type {type} is not compatible with runtime {this}");
        // Activator needs a public parameterless constructor on the resolved type. The cast to N
        // holds because GetCompatibleNodeType only returns types assignable to N.
        N node = (N) Activator.CreateInstance(compatibleType)!;
        node.Initialize(this, Group.GetNodeAllocationIndex());
        nodes.Add(node);
        ClearQueryCaches();
        return node;
    }

    public override bool RemoveNode(INode node)
    {
        // The cast throws if a node of another runtime kind is passed. A node not in this runtime
        // returns false and is left undisposed.
        if (nodes.Remove((N) node))
        {
            ClearQueryCaches();
            node.Dispose();
            return true;
        }
        return false;
    }

    public override int RemoveNodes(Predicate<INode> predicate)
    {
        // Nodes are disposed before RemoveAll because they must still be reachable while being
        // disposed. The predicate runs twice per node, so it must give the same answer both times.
        foreach (N node in nodes)
        {
           if (predicate(node)) node.Dispose(); 
        }
        ClearQueryCaches();
        return nodes.RemoveAll(predicate);
    }

    public override void SortNodesByIndex()
    {
        nodes.Sort(delegate(N a, N b) 
        {
            // Sorting by IndexInGroup gives a stable order that matches the group allocation
            // order, no matter when each node was added.
            return a.IndexInGroup.CompareTo(b.IndexInGroup);
        }); 
    }

    public override Type? GetCompatibleNodeType(Type type)
    {
        if (IsCompatibleNodeType(type))
            return type;
        return null;
    }

    /// <summary>
    /// Connects a source node with an input (by name) of a target node.
    /// </summary>
    /// <seealso cref="ConnectListInput(Node, string, IOutput, bool, bool)"></seealso>
    /// <param name="node">The target node to which to conect the source.</param>
    /// <param name="inputName">The name of the input on target node. Must exist, can be static or dynamic.</param>
    /// <param name="source">The source from which the data flows in.</param>
    /// <param name="overload">
    /// Whether automatic overloading should be performed if the given input is not yet polymorphic
    /// and neither assignable nor castable from the source.
    /// If this is true, a overloaded version of the target node might be created that
    /// accepts the source as an input instead. This has caveats, as all the outputs of the
    /// target need to be replaced with the new node. See the summary of <see cref="OverloadResult"/>.
    /// If false, a polymorphism result will instead be returned
    /// </param>
    /// <param name="explicitCast">Whether a cast node can be inserted if the source can cast explicitly (with a potential loss of data)
    /// to the requested input.</param>
    /// <returns>
    /// A failure result if the connection could not be established through any means.
    /// </returns>
    public ConnectionResult ConnectInput(INode node, string inputName, IOutput source, bool overload = true, bool explicitCast = false, bool allowMergingGroups = false)
    {
        // The name lookup is resolved to an index once, and all connection logic goes through the
        // ElementRef overload.
        InputMetadata input = node.Metadata.GetInputByName(inputName);
        return ConnectInput(node, new ElementRef(input.Index), source, overload, explicitCast, allowMergingGroups);
    }

    /// <summary>
    /// Connects the source to a dynamic input list.
    /// </summary>
    /// <seealso cref="ConnectInput(Node, string, IOutput, bool, bool)"/>
    public ConnectionResult ConnectListInput(INode node, string listName, int inputIndex, IOutput source, bool overload = true, bool explicitCast = false, bool allowMergingGroups = false)
    {
        InputListMetadata inputList = node.Metadata.GetInputListByName(listName);
        return ConnectInput(node, new ElementRef(inputList.Index, inputIndex), source, overload, explicitCast, allowMergingGroups);
    }

    /// <summary>
    /// Connects the source as a new value to a dynamic input list. Same as <see cref="ConnectInput(Node, string, IOutput, bool, bool)"/>,
    /// but the input list is automatically extended in size.
    /// </summary>
    /// <seealso cref="ConnectListInput(Node, string, int, IOutput, bool, bool)"/>
    public ConnectionResult ConnectListInput(INode node, string listName, IOutput source, bool overload = true, bool explicitCast = false, bool allowMergingGroups = false)
    {
        InputListMetadata inputList = node.Metadata.GetInputListByName(listName);
        // A list index of -1 asks for a new element to be appended instead of replacing an
        // existing one.
        return ConnectInput(node, new ElementRef(inputList.Index, -1), source, overload, explicitCast, allowMergingGroups);
    }

    /// <summary>
    /// Connects a source node to an input target.
    /// </summary>
    /// <seealso cref="ConnectListInput(Node, string, IOutput, bool, bool)"/>
    /// <param name="node">The target node to which to conect the source.</param>
    /// <param name="input">A reference to the input on the target node</param>
    /// <param name="source">The source from which the data flows in.</param>
    /// <param name="overload">
    /// Whether automatic overloading should be performed if the given input is not yet polymorphic
    /// and neither assignable nor castable from the source.
    /// If this is true, a overloaded version of the target node might be created that
    /// accepts the source as an input instead. This has caveats, as all the outputs of the
    /// target need to be replaced with the new node. See the summary of <see cref="OverloadResult"/>.
    /// If false, a polymorphism result will instead be returned
    /// </param>
    /// <returns>
    /// A polymorphism result if the input can be made to be polymorphic, otherwise falls back to the behaviour
    /// described with <paramref name="overload"/>
    /// </returns>
    /// <param name="explicitCast">Whether a cast node can be inserted if the source can cast explicitly (with a potential loss of data)
    /// to the requested input.</param>
    /// <returns>
    /// A failure result if the connection could not be established through any means.
    /// </returns>
    public ConnectionResult ConnectInput(INode node, ElementRef input, IOutput source, bool overload = true, bool explicitCast = false, bool allowMergingGroups = false)
    {
        if (source == null)
            throw new ArgumentNullException("source");

        // Connections are only made from the target node's own runtime. Cast and reference nodes
        // are added here, so they must share that runtime.
        if (node.Runtime != this)
            throw new InvalidOperationException($"Node {node} does not belong to runtime: {this}");
            
        NodeMetadata metadata = node.Metadata;
        Type inputType;
        string inputName;
        CrossRuntimeInputAttribute crossRuntime;
        if (input.IsDynamic)
        {
            InputListMetadata inputList = metadata.DynamicInputs[(int) input.listIndex];
            inputType = inputList.TypeConstraint;
            inputName = inputList.Name;
            crossRuntime = inputList.CrossRuntime;
        }
        else
        {
            InputMetadata inputM = metadata.FixedInputs[(int) input.index];
            inputType = inputM.InputType;
            inputName = inputM.Name;
            crossRuntime = inputM.CrossRuntime;
        }

        // An input that expects a node interface, fed by a plain value output, is bridged by
        // referencing the source's owner node through a ReferenceToOutput wrapper.
        if (inputType.IsInterface && inputType.GetInterface(nameof(INode)) != null && !typeof(INode).IsAssignableFrom(source.OutputType))
        {
            Node reference = source.OwnerNode;
            // Hopefully safe?
            Type? matchingInterface = reference.GetType().GetInterfaces().FirstOrDefault(t => t == inputType || (inputType.IsGenericType && t.IsGenericType && t.GetGenericTypeDefinition() == inputType.GetGenericTypeDefinition()));
            if (matchingInterface != null)
            {
                // add reference node and wrap by ReferenceToOutput
                INode refNode = AddNode(typeof(ReferenceToOutput<>).MakeGenericType(matchingInterface));
                // The wrapper is connected before its reference is set. If the connection fails,
                // the wrapper is removed so no orphan node is left behind.
                ConnectionResult result = ConnectInput(node, input, (IOutput) refNode, overload, explicitCast, allowMergingGroups);
                if (result.connected)
                {
                    refNode.SetReferenceTarget(0, reference);
                    return result.AddInsertedConversion(new InsertedConversion(refNode, node, input));
                }
                else
                {
                    RemoveNode(refNode);
                    return result;
                }
            }
        }

        // If the types match exactly, we can return true
        if (source.OutputType == inputType)
        {
            // Even an exact type match fails when the source lives in a runtime that this input
            // cannot target, unless group merging is allowed and the runtime types agree.
            if (CanTargetRuntime(this, crossRuntime, source))
            {
                node.SetInputSource(input, source);
                return ConnectionResult.Success;
            }
            else if (allowMergingGroups && AreSameRuntimeTypes(this, source))
            {
                node.SetInputSource(input, source);
                return ConnectionResult.Success;
            }
            else
            {
                return ConnectionResult.Failed("Target is in a different runtime that cannot be cross targetted.");
            }
        }

        // If the input is not yet polymorphic, we try overload it
        if (overload)
        {
            NodeConnections connections = NodeConnections.GetFromNode(node);
            // The pending connection is written into the connection snapshot first, so the
            // overload search sees the new source type and runtime.
            connections.SetInput(input, inputName, source.OutputType, source.OwnerNode.Runtime);

            NodeOverloadContext context = new NodeOverloadContext(Group, this);
            OverloadResult overloadResult = context.TryOverload(node, connections, allowMergingGroups);

            if (overloadResult.IsSuccess)
            {
                if (context.OverloadedAnyNodes)
                {
                    context.SwapNodes();
                    // After a swap, the original node has been replaced, so every later step must
                    // use the swapped node.
                    node = context.GetSwappedNode(node);
                }
            }
            else
            {
                // if we failed to overload, try connect normally and cast at the end - this can happen if we are connecting group types
                ConnectionResult normalResult = ConnectInput(node, input, source, false, explicitCast, allowMergingGroups);
                if (normalResult.connected)
                    return normalResult;
                return ConnectionResult.Failed($"Failed to overload or connect directly.\nOverload failure reason: {overloadResult.failReason}\n" +
                    $"Direct connection failure reason: {normalResult.failReason}");
            }
            
            ConnectionResult connResult;
            if (input.IsDynamic)
            {
                // The swapped node has different metadata, so the input is resolved again by name
                // instead of by the old index.
                connResult = ConnectListInput(node, inputName, (int) input.index, source, false, explicitCast, allowMergingGroups);
            }
            else
            {
                connResult = ConnectInput(node, inputName, source, false, explicitCast, allowMergingGroups);
            }

            if (!connResult.connected)
            {
                return connResult;
            }

            if (context.OverloadedAnyNodes)
            {
                // Overload details are attached only when nodes were actually replaced, so callers
                // know which outputs must be rewired.
                connResult = connResult.Combine(ConnectionResult.Overload(context));
            }

            return connResult;
        }

        // If the source can implicitly cast to target
        if (TypeHelper.CanImplicitlyConvertTo(source.OutputType, inputType)
            || (explicitCast && TypeHelper.CanExplicitlyConvertTo(source.OutputType, inputType)))
        {
            // A cast node is inserted only if one exists for this pair of types in this runtime.
            // Otherwise the connection fails even though the types convert.
            Type? castNodeType = CastHelper.GetCastNode(source.OutputType, inputType, this);
            if (castNodeType != null)
            {
                // Add the cast node and connect it
                INode casted = AddNode(castNodeType);
                node.SetInputSource(input, (IOutput) casted);
                // The cast node's first input receives the original source, and the target input
                // reads from the cast node.
                casted.SetInputSource(0, source);

                return ConnectionResult.Conversion(new InsertedConversion((ICast) casted, node, input));
            }
        }
        return ConnectionResult.Failed($"Failed to find overload. Overload search enabled: {overload}");
    }

    /// <summary>
    /// Sets a reference to a node by a name.
    /// </summary>
    /// <seealso cref="SetReference(Node, int, Node, bool)"/>
    /// <param name="node">The target node.</param>
    /// <param name="referenceName">The name of the reference.</param>
    /// <param name="target">The reference target node.</param>
    /// <param name="overload">Whether overloading should be performed to make this node
    /// compatible with the reference target.</param>
    public ConnectionResult SetReference(INode node, string referenceName, INode target, bool overload = true)
    {
        ReferenceMetadata metadata = node.Metadata.GetReferenceByName(referenceName);

        return SetReference(node, metadata.Index, target, overload, false);
    }

    /// <summary>
    /// Sets a reference to a node by its index.
    /// </summary>
    /// <seealso cref="SetReference(Node, int, Node, bool)"/>
    /// <param name="node">The target node.</param>
    /// <param name="referenceIndex">The index of the reference.</param>
    /// <param name="target">The reference target node.</param>
    /// <param name="overload">Whether overloading should be performed to make this node
    /// compatible with the reference target.</param>
    public ConnectionResult SetReference(INode node, int referenceIndex, INode target, bool overload = true, bool allowMergingGroups = false)
    {
        ReferenceMetadata metadata = node.Metadata.FixedReferences[referenceIndex];

        // A direct assignment is tried first. Overloading only happens when the target's type is
        // rejected.
        if (node.TrySetReferenceTarget(referenceIndex, target))
        {
            return ConnectionResult.Success;
        }

        if (overload)
        {
            NodeConnections connections = NodeConnections.GetFromNode(node);

            connections.SetReference(metadata.Name, target.GetType(), target.Runtime);

            NodeOverloadContext context = new NodeOverloadContext(Group, this);
            OverloadResult overloadResult = context.TryOverload(node, connections, allowMergingGroups);

            if (overloadResult.IsSuccess)
            {
                // A successful overload always swaps here, even when no node changed, unlike
                // ConnectInput.
                context.SwapNodes();
                node = context.GetSwappedNode(node);
            }
            else
            {
                return ConnectionResult.Failed($"Failed to overload: {overloadResult.failReason}");
            }

            // The retry runs without overloading so a second incompatibility cannot recurse.
            ConnectionResult connResult = SetReference(node, metadata.Name, target, overload: false);
            if (context.OverloadedAnyNodes)
            {
                connResult = connResult.Combine(ConnectionResult.Overload(context));
            }
            return connResult;
        }
        return ConnectionResult.Failed($"Failed overload. Overload enabled: {overload}");
    }

    /// <summary>
    /// Translates all the inputs from one node to another one, without
    /// re-overloading the target node.
    /// </summary>
    /// <param name="target">Node to which the inputs should be translated.</param>
    /// <param name="source">Node from which the inputs should be translated.</param>
    /// <param name="remappedNodes">Optional argument that can remap what a node gets translated to. Key
    /// is the original and the value should be the new node that is replacing it.</param>
    public override void TranslateInputs(INode target, INode source, 
        Dictionary<INode, INode>? remappedNodes = null, List<InsertedConversion>? insertedCasts = null)
    {
        NodeMetadata sourceMetadata = source.Metadata;
        NodeMetadata targetMetadata = target.Metadata;

        for (int i = 0; i < sourceMetadata.FixedInputCount; i++)
        {
            IOutput? input = source.GetInputSource(i);
            if (input == null)
                continue;
            string inputName = sourceMetadata.FixedInputs[i].Name;
            InputMetadata? inputMetadata = targetMetadata.GetInputByName(inputName);
            // Missing inputs do not need to translate
            if (inputMetadata is null)
                continue;
            // Implicit casts on the old node are skipped, so ConnectInput can insert whatever cast
            // the new input type needs instead of chaining casts.
            input = NodeOverloadHelper.SkipImplicitCasts(NodeHelper.RemapOutput(input, remappedNodes));
            // Overload is off, so the target's already chosen types stay fixed. Inputs that cannot
            // connect are silently left unconnected.
            var connResult = ConnectInput(target, new ElementRef(inputMetadata.Index), input, false, false, false);
            if (connResult.conversions != null)
                insertedCasts?.AddRange(connResult.conversions);
        }

        for (int i = 0; i < sourceMetadata.DynamicInputCount; i++)
        {
            IInputList inputList = source.GetInputList(i);
            string inputListName = source.GetInputListName(i);
            InputListMetadata? inputListMetadata = targetMetadata.GetInputListByName(inputListName);
            // Missing input lists do not need to translate
            if (inputListMetadata is null)
                continue;
            // The target list is cleared and rebuilt by appending, so element positions match the
            // source list.
            target.GetInputList(inputListMetadata.Index).Clear();
            for (int j = 0; j < inputList.Count; j++)
            {
                IOutput? element = inputList.GetInputSource(j);
                element = NodeOverloadHelper.SkipImplicitCasts(NodeHelper.RemapOutput(element!, remappedNodes));
                if (element != null)
                {
                    var connResult = ConnectInput(target, new ElementRef(inputListMetadata.Index, -1), element, false, false, false);
                    if (connResult.conversions != null)
                        insertedCasts?.AddRange(connResult.conversions);
                }
                else
                {
                    // Null elements are kept as empty slots so later indices stay aligned. For
                    // example, source [a, null, b] becomes [a', null, b'].
                    target.GetInputList(inputListMetadata.Index).AddInput(null);
                }
            }
        }
    }

    /// <summary>
    /// Translates all the impulse targets from one node to another one.
    /// </summary>
    /// <param name="target">Node to which the impulse targets should be translated.</param>
    /// <param name="source">Node from which the impulse targets should be translated.</param>
    /// <param name="remappedNodes">Optional argument that can remap what a node gets translated to. Key
    /// is the original and the value should be the new node that is replacing it.</param>
    public override void TranslateImpulses(INode target, INode source, Dictionary<INode, INode>? remappedNodes = null)
    {
        NodeMetadata sourceMetadata = source.Metadata;
        NodeMetadata targetMetadata = target.Metadata;

        for (int i = 0; i < source.FixedImpulseCount; i++)
        {
            IOperation? impulse = source.GetImpulseTarget(i);
            if (impulse == null)
                continue;
            string impulseName = sourceMetadata.FixedImpulses[i].Name;
            ImpulseMetadata? impulseMetadata = targetMetadata.GetImpulseByName(impulseName);
            // Missing impulses do not need to translate
            if (impulseMetadata is null)
                continue;
            impulse = NodeHelper.RemapTarget(impulse, remappedNodes);
            target.SetImpulseTarget(impulseMetadata.Index, impulse);
        }

        for (int i = 0; i < source.DynamicImpulseCount; i++)
        {
            IImpulseList impulseList = source.GetImpulseList(i);
            string impulseListName = source.GetImpulseListName(i);
            ImpulseListMetadata? impulseListMetadata = targetMetadata.GetImpulseListByName(impulseListName);
            // Missing impulse lists do not need to translate
            if (impulseListMetadata is null)
                continue;
            IImpulseList targetList = target.GetImpulseList(impulseListMetadata.Index);
            targetList.Clear();
            for (int j = 0; j < impulseList.Count; j++)
            {
                IOperation? element = impulseList.GetImpulseTarget(j);
                element = NodeHelper.RemapTarget(element!, remappedNodes);
                // Null impulse elements are appended as well, which keeps list positions aligned
                // with the source.
                targetList.AddImpulse(element);
            }
        }
    }

    /// <summary>
    /// Translates all the reference targets from one node to another one.
    /// </summary>
    /// <param name="target">Node to which the reference targets should be translated.</param>
    /// <param name="source">Node from which the reference targets should be translated.</param>
    /// <param name="remappedNodes">Optional argument that can remap what a node gets translated to. Key
    /// is the original and the value should be the new node that is replacing it.</param>
    public override void TranslateReferences(INode target, INode source, Dictionary<INode, INode>? remappedNodes = null)
    {
        NodeMetadata targetMetadata = target.Metadata;

        for (int i = 0; i < source.FixedReferenceCount; i++)
        {
            INode? reference = source.GetReferenceTarget(i);
            if (reference == null)
                continue;
            string referenceName = source.GetReferenceName(i);
            ReferenceMetadata? refMetadata = targetMetadata.GetReferenceByName(referenceName);
            INode ogNode = reference;
            if (remappedNodes?.TryGetValue(ogNode, out INode? newNode) == true)
                reference = newNode;
            // Unlike inputs and impulses, a reference name missing on the target is not skipped.
            // The forced access throws there.
            target.TrySetReferenceTarget(refMetadata!.Index, reference!);
        }
    }

    public IEnumerable<IExecutionNestedNode> GetNestedNodes(bool cache)
    {
        if (cache)
        {
            cachedNestedNodes ??= Nodes.OfType<IExecutionNestedNode>().ToList();
            return cachedNestedNodes;
        }
        else
        {
            return Nodes.OfType<IExecutionNestedNode>();
        }
    }

    public IEnumerable<T> GetNodesOfType<T>(bool cache) where T: INode
    {
        if (cache)
        {
            Type type = typeof(T);
            if (cachedNodeTypes.TryGetValue(type, out System.Collections.IList? value))
            {
                // Under concurrent first requests, each caller may build its own list. TryAdd
                // keeps only the first, but every caller still gets a list with the same contents.
                return (List<T>) value;
            }
            else
            {
                List<T> newValue = Nodes.OfType<T>().ToList();

                cachedNodeTypes.TryAdd(type, newValue);

                return newValue;
            }
        }
        else
        {
            return Nodes.OfType<T>();
        }
    }

    /// <summary>
    /// Returns how many matching nodes were visited across this runtime and every nested runtime
    /// that was entered.
    /// </summary>
    internal override int ForeachNode<T>(NodeEnumerationAction<T> action, NodeEnumerationContext context, bool cache)
    {
        int visitedCount = 0;
        foreach (T node in GetNodesOfType<T>(cache))
        {
            action(node, context);
            visitedCount += 1;
        }
        foreach (IExecutionNestedNode node in GetNestedNodes(cache))
        {
            // Entry fails when the nested group is already on the current path, which prevents
            // infinite recursion through groups that contain themselves.
            if (context.TryEnterNestedNode(node))
            {
                visitedCount += ((NodeRuntime) node.TargetRuntime).ForeachNode(action, context, cache);
                context.ExitNestedNode(node);
            }
        }
        return visitedCount;
    }

    protected void ClearQueryCaches()
    {
        // Clears the per-type cache and the nested-node cache.
        cachedNodeTypes.Clear();
        cachedNestedNodes = null;
    }
}
