/*
 * Two array nodes registered as overloads of Core.Add. TestAddArraysNode adds two float buffers
 * element by element. TestAddArraysNodeExecution adds one scalar, read from the execution runtime,
 * to every element of a single buffer.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.DSP.Array
{
    [NodeOverload("Core.Add")]
    public class TestAddArraysNode : DSP_Array_Node
    {
        public ValueInput<float> A;
        public ValueInput<float> B;

        public readonly ValueOutput<float> Output;

        public TestAddArraysNode()
        {
            Output = new ValueOutput<float>(this);
        }

        /// <summary>
        /// Buffer inputs 0 and 1 are both collected, so both upstream arrays are computed before
        /// Process runs.
        /// </summary>
        public override void Collect(DSP_BuildContext context, Span<bool> mask) { DSP_BuildContextHelper.Collect<float>(0, mask); DSP_BuildContextHelper.Collect<float>(1, mask); }

        public override void Process(DSP_Array_Context context)
        {
            Console.WriteLine("Adding arrays " + GetHashCode());
            // The null-forgiving operators assume both inputs arrived as float arrays. Because the
            // loop runs over the output's 16 elements, each input must be at least that long.
            var aBuffer = ((int)0).GetInputBuffer<float>(context)!;
            var bBuffer = ((int)1).GetInputBuffer<float>(context)!;
            // The output may be one of the input arrays reused in place. This still works because
            // element i of both inputs is read before output[i] is written.
            var output = ((int)0).GetOutputBufferOrReuse<float>(context);

            for (int i = 0; i < output.Length; i++)
            {
                output[i] = aBuffer[i] + bBuffer[i];
            }
        }
    }

    [NodeOverload("Core.Add")]
    public class TestAddArraysNodeExecution : DSP_Array_Node
    {
        public ValueInput<float> A;

        /// <summary>
        /// As an execution input, B is not a buffer. It is read as a single value that the runtime
        /// evaluates before the graph runs.
        /// </summary>
        [ExecutionInput]
        public ValueInput<float> B;

        public readonly ValueOutput<float> Output;

        public TestAddArraysNodeExecution()
        {
            Output = new ValueOutput<float>(this);
        }

        /// <summary>
        /// Only buffer 0, from A, is collected; B never takes part in the buffer graph.
        /// </summary>
        public override void Collect(DSP_BuildContext context, Span<bool> mask) { DSP_BuildContextHelper.Collect<float>(0, mask); }

        public override void Process(DSP_Array_Context context)
        {
            var aBuffer = ((int)0).GetInputBuffer<float>(context)!;
            // B is read once per Process call on the execution context attached to the DSP
            // context.
            var b = B.Evaluate(context.ExecutionContext, 0);
            Console.WriteLine($"Adding {b} to array " + GetHashCode());
            var output = ((int)0).GetOutputBufferOrReuse<float>(context);

            for (int i = 0; i < output.Length; i++)
            {
                output[i] = aBuffer[i] + b;
            }
        }
    }
}
