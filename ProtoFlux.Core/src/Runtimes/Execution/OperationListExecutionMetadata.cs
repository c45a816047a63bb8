using System.Reflection;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for an operation list,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct OperationListExecutionMetadata
{
    /// <summary>
    /// Each method is null exactly when the list does not support that mode.
    /// </summary>
    public readonly MethodInfo? SyncMethod;
    public readonly MethodInfo? AsyncMethod;

    public OperationListExecutionMetadata(MethodInfo? syncMethod, MethodInfo? asyncMethod)
    {
        SyncMethod = syncMethod;
        AsyncMethod = asyncMethod;
    }
}
