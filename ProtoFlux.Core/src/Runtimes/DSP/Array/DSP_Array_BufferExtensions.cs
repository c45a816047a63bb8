/*
 * Lets an array node fetch the typed array behind one of its numbered input or output buffers in
 * an array DSP context. When an output has no buffer, one is allocated and registered.
 */
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public static class DSP_Array_BufferExtensions
    {
        /// <summary>
        /// Returns null when no buffer is at the index or when its element type is not T, which is
        /// how callers detect an input that was not collected.
        /// </summary>
        public static T[]? GetInputBuffer<T>(this int index, DSP_Array_Context context) where T : unmanaged
        {
            var buffer = context.TryGetInputBuffer(index);
            if (buffer is DSP_Array_Buffer<T> specBuffer)
                return specBuffer.Buffer;

            return null;
        }

        public static T[] GetOutputBuffer<T>(this int index, DSP_Array_Context context) where T : unmanaged
            => GetOutputBuffer<T>(index, context, false);

        public static T[] GetOutputBufferOrReuse<T>(this int index, DSP_Array_Context context) where T : unmanaged
            => GetOutputBuffer<T>(index, context, true);

        private static T[] GetOutputBuffer<T>(int index, DSP_Array_Context context, bool allowReuse) where T : unmanaged
        {
            // With reuse allowed, the context may return an input buffer of the same element type
            // so the node can write in place. Without reuse, only an already assigned output
            // buffer is accepted.
            DSP_Array_Buffer<T>? specBuffer = (allowReuse
                ? context.TryGetOutputBufferOrReuseInput(index, (buffer) => buffer.BufferType == typeof(T))
                : context.TryGetOutputBuffer(index)) as DSP_Array_Buffer<T>;

            T[]? buffer = specBuffer?.Buffer;
            // When nothing usable is found, a fresh 16-element buffer is allocated and set as the
            // output, so later lookups of this index return the same array.
            if (buffer == null)
            {
                specBuffer = context.AllocateBuffer<T>();
                context.SetOutputBuffer(index, specBuffer);
                buffer = specBuffer.Buffer;
            }

            return buffer;
        }
    }
}
