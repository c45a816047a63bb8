/*
 * Runs the array DSP runtime over a small graph of test array nodes and checks the float buffers
 * it produces. The constructor adds a DSP_Array_Runtime to the graph's group and links it to the
 * graph's execution runtime, so array nodes can read execution-side inputs such as a multiplier or
 * a condition. Each test wires array nodes behind the shared sequence node and awaits Process.
 * Expected builds the 16-element arrays that the tests compare against, assuming the sequence
 * produces 0 through 15.
 */
using System.Collections.Concurrent;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.DSP;
using ProtoFlux.Runtimes.DSP.Array;
using ProtoFlux.Runtimes.Execution.Nodes;
using Xunit;

namespace ProtoFlux.Tests;

public class DspRuntimeTests
{
    private readonly Graph graph = new();
    private readonly DSP_Array_Runtime<TestContext> dsp;
    private readonly TestSequenceArrayNode sequence;

    public DspRuntimeTests()
    {
        dsp = graph.Group.AddRuntime<DSP_Array_Runtime<TestContext>>();
        dsp.ExecutionRuntime = graph.Runtime;
        sequence = dsp.AddNode<TestSequenceArrayNode>();
    }

    private T Add<T>() where T : class, IDSP_Array_Node, new() => dsp.AddNode<T>();

    /// <summary>
    /// A refused connection fails the test right away, instead of showing up later as a null
    /// buffer.
    /// </summary>
    private void Connect(INode node, string input, IOutput source) => Assert.True(dsp.ConnectInput(node, input, source).connected);

    /// <summary>
    /// A null result from Process becomes null rather than a cast failure, which the
    /// unconnected-input test relies on.
    /// </summary>
    private async Task<float[]?> Process(IOutput output) =>
        ((DSP_Array_Buffer<float>?)await dsp.Process(output, new DSP_Array_Context { ExecutionContext = new TestContext() }))?.Buffer;

    private static float[] Expected(Func<int, float> element) => Enumerable.Range(0, 16).Select(element).ToArray();

    [Fact]
    public async Task AddingTwoArrays()
    {
        var add = Add<TestAddArraysNode>();
        Connect(add, "A", sequence.Output);
        Connect(add, "B", sequence.Output);

        Assert.Equal(Expected(i => 2 * i), await Process(add.Output));
    }

    [Fact]
    public async Task AmplifyingByAnExecutionInput()
    {
        var multiplier = graph.Add<ExternalValueInput<TestContext, float>>();
        var amplify = Add<TestAmplifyArray>();
        Connect(amplify, "Input", sequence.Output);
        Connect(amplify, "Multiplier", multiplier);

        multiplier.SetValue(3f);

        Assert.Equal(Expected(i => 3 * i), await Process(amplify.Output));
    }

    [Fact]
    public async Task NegatingAndConditionalCollection()
    {
        var negate = Add<TestNegateArrayNode>();
        var choose = Add<TestConditionalCollectArrayNode>();
        var condition = graph.Add<ExternalValueInput<TestContext, bool>>();
        Connect(negate, "Input", sequence.Output);
        Connect(choose, "OnTrue", sequence.Output);
        Connect(choose, "OnFalse", negate.Output);
        Connect(choose, "Condition", condition);

        Assert.Equal(Expected(i => -i), await Process(negate.Output));
        condition.SetValue(true);
        Assert.Equal(Expected(i => i), await Process(choose.Output));
        condition.SetValue(false);
        Assert.Equal(Expected(i => -i), await Process(choose.Output));
    }

    [Fact]
    public async Task ASequenceReportsEveryRequestedResult()
    {
        var add = Add<TestAddArraysNode>();
        var negate = Add<TestNegateArrayNode>();
        var amplify = Add<TestAmplifyArray>();
        var multiplier = graph.Add<ExternalValueInput<TestContext, float>>();
        Connect(add, "A", sequence.Output);
        Connect(add, "B", sequence.Output);
        Connect(negate, "Input", add.Output);
        Connect(amplify, "Input", negate.Output);
        Connect(amplify, "Multiplier", multiplier);
        multiplier.SetValue(0.5f);
        var results = new ConcurrentDictionary<int, float[]>();
        var context = new DSP_Array_Context { ExecutionContext = new TestContext() };
        // The handler receives each requested output's index in the list, so results[0] belongs to
        // amplify and results[1] to add. A ConcurrentDictionary keeps the writes valid if the
        // results are reported on different threads.
        context.ResultHandler = (index, buffer) => results[index] = ((DSP_Array_Buffer<float>)buffer).Buffer;

        await dsp.Process(new List<IOutput> { amplify.Output, add.Output }, context);

        // Trace: add gives 2i, negate gives -2i, and amplify by 0.5 gives -i.
        Assert.Equal(Expected(i => -i), results[0]);
        Assert.Equal(Expected(i => 2 * i), results[1]);
    }

    [Fact]
    public async Task AnUnconnectedInputProducesNoBuffer()
    {
        var amplify = Add<TestAmplifyArray>();

        // Neither Input nor Multiplier is connected, so no buffer comes back.
        Assert.Null(await Process(amplify.Output));
        // An empty request list must still complete; the five-second WaitAsync turns a hang into a
        // failure.
        await dsp.Process(new List<IOutput>(), new DSP_Array_Context { ExecutionContext = new TestContext() }).WaitAsync(TimeSpan.FromSeconds(5));
    }
}
