namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for an input,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct InputExecutionMetadata
{
    /// <summary>
    /// Size is -1 for object inputs; stackOffset is -1 for conditional inputs, otherwise negative
    /// from the block end.
    /// </summary>
    public readonly short size;
    public readonly short stackOffset;

    public InputExecutionMetadata(short size, short stackOffset)
    {
        this.size = size;
        this.stackOffset = stackOffset;
    }
}
