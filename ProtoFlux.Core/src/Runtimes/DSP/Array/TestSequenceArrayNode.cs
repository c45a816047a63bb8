/*
 * Source node with no inputs that writes each element's own index into its output. With 16-element
 * buffers, the output holds 0, 1, …, 15.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class TestSequenceArrayNode : DSP_Array_Node
    {
        public readonly ValueOutput<float> Output;

        public TestSequenceArrayNode()
        {
            Output = new ValueOutput<float>(this);
        }

        /// <summary>
        /// There are no inputs, so nothing is marked for collection.
        /// </summary>
        public override void Collect(DSP_BuildContext context, Span<bool> mask) { }

        public override void Process(DSP_Array_Context context)
        {
            Console.WriteLine("Generating sequence array " + GetHashCode());
            var output = ((int)0).GetOutputBufferOrReuse<float>(context);
            for (int i = 0; i < output.Length; i++)
            {
                output[i] = i;
            }
        }
    }
}
