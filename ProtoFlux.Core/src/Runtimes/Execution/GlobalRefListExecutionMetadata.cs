using System.Reflection;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for a global ref list,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct GlobalRefListExecutionMetadata
{
    /// <summary>
    /// Change handler for the whole list; it also receives the index within the list.
    /// </summary>
    public readonly MethodInfo Method;

    public GlobalRefListExecutionMetadata(MethodInfo method)
    {
        Method = method;
    }
}
