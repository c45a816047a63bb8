/*
 * Multiplies each element of one float buffer by a scalar Multiplier. The scalar is an execution
 * input, read once per pass, and the result is written to the node's output buffer, reusing the
 * input array when the context allows it.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class TestAmplifyArray : DSP_Array_Node
    {
        public ValueInput<float> Input;
        public readonly ValueOutput<float> Output;

        [ExecutionInput]
        public ValueInput<float> Multiplier;

        public TestAmplifyArray()
        {
            Output = new ValueOutput<float>(this);
        }

        public override void Collect(DSP_BuildContext context, Span<bool> mask) { DSP_BuildContextHelper.Collect<float>(0, mask); }

        public override void Process(DSP_Array_Context context)
        {
            var multiplier = Multiplier.Evaluate(context.ExecutionContext, 0);
            Console.WriteLine($"Multiplying array by {multiplier}\t" + GetHashCode());

            // If no input buffer is present, no output buffer is acquired or written at all.
            var input = ((int)0).GetInputBuffer<float>(context);
            if (input != null)
            {
                var output = ((int)0).GetOutputBufferOrReuse<float>(context);

                // The loop is bounded by the input's length, so a reused or fresh 16-element
                // output has room for every element.
                for (int i = 0; i < input.Length; i++)
                {
                    output[i] = input[i] * multiplier;
                }
            }
        }
    }
}
