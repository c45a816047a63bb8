using System.Reflection;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for a global ref,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct GlobalRefExecutionMetadata
{
    /// <summary>
    /// Change handler named "On" plus the ref name plus "Changed".
    /// </summary>
    public readonly MethodInfo Method;

    public GlobalRefExecutionMetadata(MethodInfo method)
    {
        Method = method;
    }
}
