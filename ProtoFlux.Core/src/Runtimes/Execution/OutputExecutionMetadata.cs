namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for an output,
/// obtained through execution metadata generation for a node type.
/// </summary>
public readonly struct OutputExecutionMetadata
{
    /// <summary>
    /// Byte size for value outputs, -1 for object outputs.
    /// </summary>
    public readonly short size;

    public OutputExecutionMetadata(short size)
    {
        this.size = size;
    }
}
