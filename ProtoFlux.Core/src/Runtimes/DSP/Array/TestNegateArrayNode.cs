/*
 * Writes the element-wise negation of one float buffer into the output buffer. Output may reuse
 * the input array, which is correct here because each element is read before it is written.
 */
using ProtoFlux.Core;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class TestNegateArrayNode : DSP_Array_Node
    {
        public ValueInput<float> Input;

        public readonly ValueOutput<float> Output;

        public TestNegateArrayNode()
        {
            Output = new ValueOutput<float>(this);
        }

        public override void Collect(DSP_BuildContext context, Span<bool> mask) { DSP_BuildContextHelper.Collect<float>(0, mask); }

        public override void Process(DSP_Array_Context context)
        {
            Console.WriteLine("Negating array " + GetHashCode());
            var inputBuffer = ((int)0).GetInputBuffer<float>(context)!;
            if (inputBuffer != null)
            {
                var output = ((int)0).GetOutputBufferOrReuse<float>(context);
                for (int i = 0; i < inputBuffer.Length; i++)
                {
                    output[i] = -inputBuffer[i];
                }
            }
        }
    }
}
