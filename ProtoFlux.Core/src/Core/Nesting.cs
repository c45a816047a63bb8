namespace ProtoFlux.Core;

/// <summary>
/// A node that runs another node group inside this one.
/// </summary>
public interface INestedNode : INode
{
    NodeGroup TargetGroup { get; }
    NodeRuntime TargetRuntime { get; }

    /// <summary>
    /// The output of this group that drives an import output inside the nested group.
    /// </summary>
    IOutput? GetImportSource(IOutput importOutput);

    /// <summary>
    /// The output inside the nested group behind one of this node's outputs.
    /// </summary>
    IOutput GetTargetExport(IOutput output);
}

/// <summary>
/// A node whose outputs are fed from outside its group; it is never evaluated within the group.
/// </summary>
public abstract class DataImportNode : Node
{
}
