using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// Contains execution metadata for a node
/// </summary>
public class ExecutionNodeMetadata
{
    public List<InputExecutionMetadata> FixedInputs { get; private set; } = [];
    public List<OutputExecutionMetadata> FixedOutputs { get; private set; } = [];
    public List<OperationExecutionMetadata> FixedOperations { get; private set; } = [];
    public List<LocalExecutionMetadata> FixedLocals { get; private set; } = [];
    public List<StoreExecutionMetadata> FixedStores { get; private set; } = [];
    public List<GlobalRefExecutionMetadata> FixedGlobalRefs { get; private set; } = [];
    
    public List<OperationListExecutionMetadata> DynamicOperations { get; private set; } = [];
    public List<GlobalRefListExecutionMetadata> DynamicGlobalRefs { get; private set; } = [];

    /// <summary>
    /// Gets the summed value stack size of all non-conditional value inputs
    /// </summary>
    public int FixedValueStackSize { get; internal set; }
    /// <summary>
    /// Gets the number of non-conditional object inputs
    /// </summary>
    public int FixedObjectStackSize { get; internal set; }

    /// <summary>
    /// Gets the total number of fixed inputs
    /// </summary>
    public int FixedInputCount => FixedInputs.Count;

    /// <summary>
    /// Gets the number of fixed outputs
    /// </summary>
    public int FixedOutputCount => FixedOutputs.Count;

    public int FixedActionCount => FixedOperations.Count;

    public int FixedLocalsCount => FixedLocals.Count;

    public int FixedStoresCount => FixedStores.Count;

    public int DynamicActionCount => DynamicOperations.Count;

    /// <summary>
    /// Gets the summed value size of all value locals
    /// </summary>
    public int FixedValueLocalsSize { get; internal set; }

    /// <summary>
    /// Gets the number of object locals
    /// </summary>
    public int FixedObjectLocalsSize { get; internal set; }

    /// <summary>
    /// Gets the summed value size of all value stores
    /// </summary>
    public int FixedValueStoresSize { get; internal set; }

    /// <summary>
    /// Gets the number of object stores
    /// </summary>
    public int FixedObjectStoresSize { get; internal set; }

    /// <summary>
    /// The optional generated default stack layout fixed inputs
    /// </summary>
    public short[] DefaultFixedStackLayout { get; private set; }

    /// <summary>
    /// With no fixed inputs the layout stays null, not an empty array.
    /// </summary>
    internal void GenerateDefaultStackLayout()
    {
        if (FixedInputs.Count > 0)
        {
            DefaultFixedStackLayout = new short[FixedInputs.Count];
            for (int i = 0; i < FixedInputs.Count; i++)
            {
                // Entries mirror the input offsets, with -1 for conditional inputs.
                DefaultFixedStackLayout[i] = FixedInputs[i].stackOffset;
            }
        }
    }
}
