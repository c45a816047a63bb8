using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.DSP;

/// <summary>
/// Handles solving DSP node metadata.
/// </summary>
public static class DSP_MetadataHelper
{
	static ConcurrentDictionary<Type, DSP_NodeMetadata> _metadataCache = new ConcurrentDictionary<Type, DSP_NodeMetadata>();

	/// <inheritdoc cref="DSP_NodeMetadata"/>
	public static DSP_NodeMetadata GetMetadata(Type type)
	{
		// Two threads can both miss the cache. TryAdd keeps the first entry, and the other caller
		// returns its own equal copy.
		if (_metadataCache.TryGetValue(type, out var metadata))
		{
			return metadata;
		}

		var coreMetadata = NodeMetadataHelper.GetMetadata(type);

		metadata = new DSP_NodeMetadata();

		metadata.HasExecutionEntryPoints = coreMetadata.FixedInputs.Any(i => i.CrossRuntime is ExecutionInputAttribute) || coreMetadata.DynamicInputs.Any(i => i.CrossRuntime is ExecutionInputAttribute);

		metadata.FixedBufferInputs.AddRange(coreMetadata.FixedInputs.Where(i => IsDSP(i)));
		metadata.FixedBufferOutputs.AddRange(coreMetadata.FixedOutputs.Where(i => IsDSP(i)));
		metadata.DynamicBufferInputs.AddRange(coreMetadata.DynamicInputs.Where(i => IsDSP(i)));
		metadata.DynamicBufferOutputs.AddRange(coreMetadata.DynamicOutputs.Where(i => IsDSP(i)));

		_metadataCache.TryAdd(type, metadata);

		return metadata;
	}

	/// <summary>
	/// Checks if this input buffer is DSP (no cross-runtime)
	/// </summary>
	/// <param name="input">the input buffer being checked</param>
	/// <returns>if this input buffer is DSP</returns>
	public static bool IsDSP(InputMetadataBase input)
	{
		// Inputs that carry a cross-runtime attribute, such as execution inputs, are excluded from
		// the buffer inputs.
		return input.CrossRuntime is null;
	}

	/// <summary>
	/// Checks if this output buffer is DSP
	/// </summary>
	/// <param name="output">the output buffer being checked</param>
	/// <returns>if this output buffer is DSP</returns>
	public static bool IsDSP(OutputMetadataBase output)
	{
		// Every output counts as a buffer output.
		return true;
	}
}
