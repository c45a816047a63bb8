using System.Reflection;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for an operation,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct OperationExecutionMetadata
{
    /// <summary>
    /// Null for a self operation, which means the node's own Run or RunAsync is used.
    /// </summary>
    public readonly MethodInfo? Method;

    public OperationExecutionMetadata(MethodInfo? method)
    {
        Method = method;
    }
}
