using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>
/// The part of a node runtime that does not depend on its node type; see <see cref="NodeRuntime{N}"/>.
/// </summary>
public abstract class NodeRuntime
{
    /// <summary>
    /// The group the runtime was added to.
    /// </summary>
    public NodeGroup Group { get; private set; } = null!;

    internal virtual void Init(NodeGroup group)
    {
        Group = group;
    }

    public abstract int NodeCount { get; }
    public abstract INode GetNodeGeneric(int index);
    public abstract INode AddNode(Type type);
    public abstract bool RemoveNode(INode node);
    public abstract int RemoveNodes(Predicate<INode> predicate);
    public abstract void SortNodesByIndex();

    /// <summary>
    /// The node type this runtime would create for the requested one, or null when it cannot hold it.
    /// </summary>
    public abstract Type? GetCompatibleNodeType(Type type);

    public abstract void TranslateInputs(INode target, INode source, Dictionary<INode, INode>? remappedNodes = null, List<InsertedConversion>? insertedCasts = null);
    public abstract void TranslateImpulses(INode target, INode source, Dictionary<INode, INode>? remappedNodes = null);
    public abstract void TranslateReferences(INode target, INode source, Dictionary<INode, INode>? remappedNodes = null);

    internal abstract int ForeachNode<T>(NodeEnumerationAction<T> action, NodeEnumerationContext context, bool cache) where T : INode;

    /// <summary>
    /// Operations through which impulses enter this runtime from the group that embeds it.
    /// </summary>
    public virtual int ImpulseImportsCount => 0;
    public virtual IOperation? GetImpulseImport(int index) => throw new ArgumentOutOfRangeException(nameof(index));
    public virtual bool IsImpulseImportAsync(int index) => throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>
    /// Outputs this runtime exposes to the group that embeds it.
    /// </summary>
    public virtual int DataExportsCount => 0;
    public virtual IOutput GetValueExport(int index) => throw new ArgumentOutOfRangeException(nameof(index));

    /// <summary>
    /// Points imports and exports that refer to replaced nodes at their replacements.
    /// </summary>
    public virtual void RemapImportsAndExports(Dictionary<INode, INode> swappedNodes)
    {
    }

    /// <summary>
    /// Called whenever nodes or their connections change, so that whatever the group's runtimes
    /// built from them is built again.
    /// </summary>
    protected internal void StructureChanged()
    {
        if (Group == null)
            return;
        Group.MarkChangeTrackingDirty();
        foreach (var runtime in Group.Runtimes)
            runtime.Invalidate();
    }

    /// <summary>
    /// Drops what the runtime built from the group's nodes.
    /// </summary>
    protected virtual void Invalidate()
    {
    }

    /// <summary>
    /// Whether an input of a node in <paramref name="self"/> can read from the runtime of the source:
    /// always within one runtime, and across runtimes only where the input's attribute allows it.
    /// </summary>
    public static bool CanTargetRuntime(NodeRuntime self, CrossRuntimeInputAttribute? attribute, IOutput source) =>
        CanTargetRuntime(self, attribute, source.OwnerNode.Runtime);

    public static bool CanTargetRuntime(NodeRuntime self, CrossRuntimeInputAttribute? attribute, NodeRuntime target) =>
        self == target || (attribute != null && attribute.IsValidTargetRuntime(target));

    /// <summary>
    /// Whether both runtimes are of the same kind, even when they belong to different groups.
    /// </summary>
    public static bool AreSameRuntimeTypes(NodeRuntime self, IOutput source) => AreSameRuntimeTypes(self, source.OwnerNode.Runtime);

    public static bool AreSameRuntimeTypes(NodeRuntime self, NodeRuntime target) => self.GetType() == target.GetType();
}
