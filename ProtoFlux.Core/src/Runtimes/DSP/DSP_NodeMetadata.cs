/*
 * Describes one node type's buffer-carrying ports: fixed inputs and outputs, dynamic input and
 * output lists, and whether any input is fed by the execution runtime. Each count is read from its
 * list, so a count can never disagree with its list; the lists start empty and can only be filled
 * in place, because their setters are private.
 */
using ProtoFlux.Core;
using System.Collections.Generic;

namespace ProtoFlux.Runtimes.DSP
{
    public class DSP_NodeMetadata
    {
        public int FixedBufferInputCount => FixedBufferInputs.Count;
        public List<InputMetadata> FixedBufferInputs { get; private set; }
            = new List<InputMetadata>();

        public int FixedBufferOutputCount => FixedBufferOutputs.Count;
        public List<OutputMetadata> FixedBufferOutputs { get; private set; }
            = new List<OutputMetadata>();

        public int DynamicBufferInputCount => DynamicBufferInputs.Count;
        public List<InputListMetadata> DynamicBufferInputs { get; private set; }
            = new List<InputListMetadata>();

        public int DynamicBufferOutputCount => DynamicBufferOutputs.Count;
        public List<OutputListMetadata> DynamicBufferOutputs { get; private set; }
            = new List<OutputListMetadata>();

        /// <summary>
        /// Only code in the same assembly can set this. DSP_Runtime reads it to decide which nodes
        /// need their execution inputs evaluated before the graph runs.
        /// </summary>
        public bool HasExecutionEntryPoints { get; internal set; }
    }
}
