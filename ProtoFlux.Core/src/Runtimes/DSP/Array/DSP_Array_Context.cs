/*
 * Array DSP context. It allocates fixed-size buffers, clones buffers and itself, runs queued work
 * on the thread pool, and writes a console line for each allocation, clone and recycle showing the
 * object's hash code and the managed thread id. Buffers are created through AllocateBuffer and
 * cloned through each buffer's own Clone, which in turn calls back into AllocateBuffer.
 */
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class DSP_Array_Context : DSP_Context<DSP_Array_Buffer, DSP_Array_Context>
    {
        public DSP_Array_Buffer<T> AllocateBuffer<T>() where T : struct
        {
            // Every array buffer has 16 elements, so every array node processes exactly 16 samples
            // per pass.
            var result = new DSP_Array_Buffer<T>(16);
            Console.WriteLine("Buffer allocated " + result.GetHashCode() + "\tThread: " + Thread.CurrentThread.ManagedThreadId);
            return result;
        }

        public override DSP_Array_Buffer CloneBuffer(DSP_Array_Buffer buffer)
        {
            Console.WriteLine("Cloning buffer " + buffer.GetHashCode() + "\tThread: " + Thread.CurrentThread.ManagedThreadId);
            return buffer.Clone(this, buffer);
        }

        protected override DSP_Array_Context CloneSelf()
        {
            // The clone is a fresh, empty context; no state is copied from this one.
            var result = new DSP_Array_Context();
            Console.WriteLine("Context cloned " + result.GetHashCode() + "\tThread: " + Thread.CurrentThread.ManagedThreadId);
            return result;
        }

        public override void EnqueueTask(Action<DSP_Array_Context> task)
        {
            // The work runs on the thread pool, and the returned Task is not kept, so the caller
            // does not wait for it.
            Task.Run(() => task(this));
        }

        public override void RecycleContext()
        {
            base.RecycleContext();
            Console.WriteLine("Context recycled " + GetHashCode() + "\tThread: " + Thread.CurrentThread.ManagedThreadId);
        }

        protected override void RecycleBuffer(DSP_Array_Buffer buffer)
        {
            // Recycled buffers are only logged, not pooled for reuse.
            Console.WriteLine("Buffer recycled " + buffer.GetHashCode() + "\tThread: " + Thread.CurrentThread.ManagedThreadId);
        }
    }
}
