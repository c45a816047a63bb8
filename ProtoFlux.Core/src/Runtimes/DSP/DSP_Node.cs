/*
 * Base class for DSP nodes. It maps a flat buffer index space onto the node's fixed buffer ports,
 * followed by the elements of its dynamic port lists, using per-type metadata from
 * DSP_MetadataHelper. The buffer counts add the fixed port count to the current size of every
 * dynamic list, so they change as the lists grow or shrink. ConvertInputIndex turns a flat index
 * into either a plain node input index or a list plus a position within it, and
 * GetInputBufferSource and IsInputBufferConditional build on it. Subclasses supply Collect for
 * graph building and Process for the actual work.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.DSP
{
    public abstract class DSP_Node<B, C> : Node, IDSP_Node<B, C> where B : DSP_Buffer where C : DSP_Context<B, C>
    {
        /// <summary>
        /// The metadata is looked up again on every access, and the members below read it
        /// repeatedly.
        /// </summary>
        public virtual DSP_NodeMetadata DSP_Metadata => DSP_MetadataHelper.GetMetadata(GetType());

        public bool HasExecutionEntryPoints => DSP_Metadata.HasExecutionEntryPoints;
        public int InputBufferCount
        {
            get
            {
                var metadata = DSP_Metadata;
                // With no dynamic lists, the count comes straight from the metadata.
                if (metadata.DynamicBufferInputCount == 0)
                    return metadata.FixedBufferInputCount;

                int count = metadata.FixedBufferInputCount;
                for (int i = 0; i < metadata.DynamicBufferInputCount; i++)
                {
                    // Each metadata entry records which of the node's own lists it describes, so
                    // its Index is used to fetch the live list.
                    int baseIndex = BaseInputListIndex(i);
                    var list = GetInputList(baseIndex);
                    count += list.Count;
                }
                return count;
            }
        }

        public int OutputBufferCount
        {
            get
            {
                var metadata = DSP_Metadata;
                if (metadata.DynamicBufferOutputCount == 0)
                    return metadata.FixedBufferOutputCount;

                int count = metadata.FixedBufferOutputCount;
                for (int i = 0; i < metadata.DynamicBufferOutputCount; i++)
                {
                    int baseIndex = BaseOutputListIndex(i);
                    var list = GetOutputList(baseIndex);
                    count += list.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// These helpers turn a buffer-port position into the node's own port or list index. For
        /// example, if the first fixed buffer input is node input 2, BaseInputIndex(0) returns 2.
        /// </summary>
        private int BaseInputIndex(int index) => DSP_Metadata.FixedBufferInputs[index].Index;
        private int BaseOutputIndex(int index) => DSP_Metadata.FixedBufferOutputs[index].Index;
        private int BaseInputListIndex(int index) => DSP_Metadata.DynamicBufferInputs[index].Index;
        private int BaseOutputListIndex(int index) => DSP_Metadata.DynamicBufferOutputs[index].Index;

        /// <summary>
        /// For a fixed port, it rewrites index to the node input index and returns null with
        /// listIndex -1. For a dynamic port, it returns the list, sets index to the position within
        /// that list, and sets listIndex to the list's position in DynamicBufferInputs. An index
        /// past the last list element throws ArgumentOutOfRangeException.
        /// </summary>
        private IInputList? ConvertInputIndex(ref int index, out int listIndex)
        {
            if (index < DSP_Metadata.FixedBufferInputCount)
            {
                index = BaseInputIndex(index);
                listIndex = -1;
                return null;
            }
            // Example: with 2 fixed buffer inputs and dynamic lists of 3 and 4 elements, flat index 6
            // becomes 4, then 1 within the second list.
            index -= DSP_Metadata.FixedBufferInputCount;

            var metadata = DSP_Metadata;
            for (int i = 0; i < metadata.DynamicBufferInputCount; i++)
            {
                int baseIndex = BaseInputListIndex(i);
                var list = GetInputList(baseIndex);
                if (index < list.Count)
                {
                    listIndex = i;
                    return list;
                }
                index -= list.Count;
            }
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        private IInputList? GetOutputList(ref int index, out int listIndex)
        {
            if (index < FixedInputCount)
            {
                index = BaseOutputIndex(index);
                listIndex = -1;
                return null;
            }
            index -= FixedInputCount;

            var metadata = DSP_Metadata;
            for (int i = 0; i < metadata.DynamicBufferInputCount; i++)
            {
                int baseIndex = BaseInputListIndex(i);
                var list = GetInputList(baseIndex);
                if (index < list.Count)
                {
                    listIndex = i;
                    return list;
                }
                index -= list.Count;
            }
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        /// <summary>
        /// Resolves a flat buffer index to the output feeding it, whether it comes from a fixed
        /// input or a list element. The result may be null.
        /// </summary>
        public IOutput? GetInputBufferSource(int index)
        {
            var list = ConvertInputIndex(ref index, out var listIndex);
            if (list == null)
                return GetInputSource(index);

            return list.GetInputSource(index);
        }

        /// <summary>
        /// Fixed inputs report their own conditional flag, while dynamic list elements share the
        /// flag stored on their list's metadata.
        /// </summary>
        public bool IsInputBufferConditional(int index)
        {
            ConvertInputIndex(ref index, out var listIndex);
            if (listIndex < 0)
                return IsInputConditional(index);

            return DSP_Metadata.DynamicBufferInputs[listIndex].IsConditional;
        }

        /// <summary>
        /// Process does the node's work on a context, reading and writing buffers through the array
        /// extension helpers in the array runtime.
        /// </summary>
        public abstract void Process(C context);
        /// <summary>
        /// Collect marks the buffer inputs the node needs in mask; inputs left unmarked are not
        /// computed for this node.
        /// </summary>
        public abstract void Collect(DSP_BuildContext context, Span<bool> mask);
    }
}
