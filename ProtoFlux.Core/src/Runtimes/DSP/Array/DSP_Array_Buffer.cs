/*
 * Array-backed DSP buffers. The non-generic base lets contexts copy and clone buffers of any
 * element type, while DSP_Array_Buffer<T> wraps a plain T[].
 */
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public abstract class DSP_Array_Buffer : DSP_Buffer
    {
        public abstract DSP_Array_Buffer Clone(DSP_Array_Context context, DSP_Array_Buffer source);
        public abstract void Copy(DSP_Array_Buffer source);
    }

    public class DSP_Array_Buffer<T> : DSP_Array_Buffer where T : struct
    {
        public T[] Buffer { get; private set; }
        public override Type BufferType => typeof(T);

        public DSP_Array_Buffer(int size)
        {
            Buffer = new T[size];
        }

        public override void Copy(DSP_Array_Buffer source)
        {
            // The cast throws when source has a different element type. The copy takes this
            // buffer's length, so source must be at least as long.
            System.Array.Copy(((DSP_Array_Buffer<T>)source).Buffer, Buffer, Buffer.Length);
        }

        public override DSP_Array_Buffer Clone(DSP_Array_Context context, DSP_Array_Buffer source)
        {
            // Clone ignores this buffer's own contents: it asks the context for a new buffer and
            // fills it from source.
            var result = context.AllocateBuffer<T>();
            result.Copy(source);
            return result;
        }

        /// <summary>
        /// Recycling is a no-op; the array is simply left to the garbage collector.
        /// </summary>
        public override void Recycle()
        {

        }
    }
}
