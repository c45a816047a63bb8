/*
 * Chooses between two float buffer inputs while the graph is built. Collect evaluates Condition
 * and collects only OnTrue (buffer 0) or OnFalse (buffer 1), so the other branch is never
 * computed. Process then copies whichever buffer arrived to the output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    public class TestConditionalCollectArrayNode : DSP_Array_Node
    {
        public ValueInput<float> OnTrue;
        public ValueInput<float> OnFalse;

        [ExecutionInput]
        public ValueInput<bool> Condition;

        public readonly ValueOutput<float> Output;

        public TestConditionalCollectArrayNode()
        {
            Output = new ValueOutput<float>(this);
        }

        public override void Collect(DSP_BuildContext context, Span<bool> mask)
        {
            // Because Condition is read during collection, a change to it only takes effect when
            // the graph is collected again.
            var condition = Condition.Evaluate(context.ExecutionContext, false);
            Console.WriteLine("Collecting Conditional DSP: " + condition);

            if (condition)
                DSP_BuildContextHelper.Collect<float>(0, mask);
            else
                DSP_BuildContextHelper.Collect<float>(1, mask);
        }

        public override void Process(DSP_Array_Context context)
        {
            // Only one of the two inputs was collected, so the first non-null buffer is the chosen
            // branch.
            var input = ((int)0).GetInputBuffer<float>(context) ?? ((int)1).GetInputBuffer<float>(context)!;
            var output = ((int)0).GetOutputBufferOrReuse<float>(context);

            // When the output reused the input array itself, the data is already in place and
            // copying would be redundant.
            if (input == output)
                return;

            System.Array.Copy(input, output, input.Length);
        }
    }
}
