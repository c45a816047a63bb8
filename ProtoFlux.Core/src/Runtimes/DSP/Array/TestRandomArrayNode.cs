/*
 * Source node with no buffer inputs that fills its output with floats in the range [0, 1).
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class TestRandomArrayNode : DSP_Array_Node
    {
        public readonly ValueOutput<float> Output;

        public TestRandomArrayNode()
        {
            Output = new ValueOutput<float>(this);
        }

        /// <summary>
        /// There are no inputs, so nothing is marked for collection.
        /// </summary>
        public override void Collect(DSP_BuildContext context, Span<bool> mask) { }

        public override void Process(DSP_Array_Context context)
        {
            Console.WriteLine("Generating random array " + GetHashCode());
            // A new Random is created on every Process call.
            var random = new Random();
            var output = ((int)0).GetOutputBufferOrReuse<float>(context);
            for (int i = 0; i < output.Length; i++)
            {
                output[i] = (float)random.NextDouble();
            }
        }
    }
}
