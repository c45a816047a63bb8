/*
 * Drives execution-graph nodes through impulses and evaluation, using external call, input and
 * display nodes. Each test wires a Graph, fires an ExternalCall or ExternalAsyncCall with a
 * context, and records what ExternalImpulseDisplay callbacks see. Displays evaluate outputs such
 * as a loop's element inside their callback, so values are read while the impulse chain is still
 * running. Inputs set with SetValue between calls steer branches, counts and indices. Other tests
 * cover connection helpers on g.Runtime, which report whether a link was made, which casts were
 * inserted or which node an overload swapped in.
 */
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using ProtoFlux.Runtimes.Execution.Nodes.Utility;
using Xunit;

namespace ProtoFlux.Tests;

public class ExecutionRuntimeTests
{
    /// <summary>
    /// Five calls trace the routing. A false condition goes to OnFalse. True with index 0 goes to
    /// mux output 0. Index 1 goes to mux output 1, which is demux operation 0. Index 5 matches no
    /// mux output, so nothing is logged. Finally the call targets demux operation 1 directly.
    /// </summary>
    [Fact]
    public void IfAndTheMultiplexersRouteImpulses()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var branch = g.Add<If>();
        var condition = g.Add<ExternalValueInput<TestContext, bool>>();
        var mux = g.Add<ImpulseMultiplexer>();
        var index = g.Add<ExternalValueInput<TestContext, int>>();
        var demux = g.Add<ImpulseDemultiplexer>();
        var pulses = new List<string>();
        // Each display appends its own name when pulsed, and callers can add further handlers with
        // +=.
        ExternalImpulseDisplay<TestContext> Display(string name)
        {
            var display = g.Add<ExternalImpulseDisplay<TestContext>>();
            display.OnPulsed = c => pulses.Add(name);
            return display;
        }
        g.Connect(branch, "Condition", condition);
        g.Connect(mux, "Index", index);
        Graph.Impulse(call, "Target", branch);
        Graph.Impulse(branch, "OnTrue", mux);
        Graph.Impulse(branch, "OnFalse", Display("false"));
        mux.Impulses.AddImpulse(Display("zero"));
        // AddOperation creates a demux input impulse. The first one is linked as mux output 1; the
        // second, added on the next line, is reached later by retargeting the call.
        mux.Impulses.AddImpulse(demux.Operations.AddOperation());
        demux.Operations.AddOperation();
        var demuxDisplay = Display("demux");
        // This handler runs after the name handler, so each demux pulse logs demux and then the
        // index of the operation that received it (0 or 1).
        demuxDisplay.OnPulsed += c => pulses.Add("index " + g.Runtime.EvaluateValue<int>(demux.Index, c));
        Graph.Impulse(demux, "OnTriggered", demuxDisplay);

        condition.SetValue(false);
        call.Execute(new TestContext());
        condition.SetValue(true);
        call.Execute(new TestContext());
        index.SetValue(1);
        call.Execute(new TestContext());
        // Index 5 is past the mux's two outputs, and the expected log has no entry for this call.
        index.SetValue(5);
        call.Execute(new TestContext());
        Graph.Impulse(call, "Target", demux.Operations.GetOperation(1));
        call.Execute(new TestContext());

        Assert.Equal(new[] { "false", "zero", "demux", "index 0", "demux", "index 1" }, pulses);
    }

    /// <summary>
    /// With Reverse true the three items come out last first: 6, 5, 4. At LoopEnd the element is
    /// expected to read 0, which the end handler maps to -0 - 1 = -1 so it cannot be mistaken for
    /// an iteration value.
    /// </summary>
    [Fact]
    public void ForEachWritesEachElementBeforeItsIteration()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var items = g.Add<ExternalObjectInput<TestContext, List<int>>>();
        var reverse = g.Add<ExternalValueInput<TestContext, bool>>();
        var loop = g.Add<ForEachValue<List<int>, int>>();
        var display = g.Add<ExternalImpulseDisplay<TestContext>>();
        var end = g.Add<ExternalImpulseDisplay<TestContext>>();
        g.Connect(loop, "Collection", items);
        g.Connect(loop, "Reverse", reverse);
        Graph.Impulse(call, "Target", loop);
        Graph.Impulse(loop, "LoopIteration", display);
        Graph.Impulse(loop, "LoopEnd", end);
        var seen = new List<int>();
        display.OnPulsed = c => seen.Add(g.Runtime.EvaluateValue<int>(loop.Element, c));
        end.OnPulsed = c => seen.Add(-g.Runtime.EvaluateValue<int>(loop.Element, c) - 1);

        items.SetValue(new List<int> { 4, 5, 6 });
        reverse.SetValue(true);
        call.Execute(new TestContext());

        Assert.Equal(new[] { 6, 5, 4, -1 }, seen);
    }

    /// <summary>
    /// The sequence runs its calls in order, and each async loop finishes before the next call
    /// begins. For with count 2 logs iterations 0 and 1, While runs while its condition holds, and
    /// last runs once.
    /// </summary>
    [Fact]
    public async Task AsyncChainsAreAwaitedToTheirEnd()
    {
        var g = new Graph();
        var call = g.Add<ExternalAsyncCall<TestContext>>();
        var sequence = g.Add<AsyncSequence>();
        var loop = g.Add<AsyncFor>();
        var repeat = g.Add<AsyncWhile>();
        var count = g.Add<ExternalValueInput<TestContext, int>>();
        var condition = g.Add<ExternalValueInput<TestContext, bool>>();
        var log = new List<string>();
        var loopDisplay = g.Add<ExternalImpulseDisplay<TestContext>>();
        var whileDisplay = g.Add<ExternalImpulseDisplay<TestContext>>();
        var last = g.Add<ExternalImpulseDisplay<TestContext>>();
        loopDisplay.OnPulsed = c => log.Add("for " + g.Runtime.EvaluateValue<int>(loop.Iteration, c));
        // The while body clears the condition itself. After the first pass one while is logged and
        // 1 < 2 keeps the condition true. After the second, 2 < 2 makes it false, so exactly two
        // passes run.
        whileDisplay.OnPulsed = c =>
        {
            log.Add("while");
            condition.SetValue(log.Count(l => l == "while") < 2);
        };
        last.OnPulsed = c => log.Add("last");
        g.Connect(loop, "Count", count);
        g.Connect(repeat, "Condition", condition);
        Graph.Impulse(call, "Target", sequence);
        sequence.Calls.AddImpulse(loop);
        sequence.Calls.AddImpulse(repeat);
        sequence.Calls.AddImpulse(last);
        Graph.Impulse(loop, "LoopIteration", loopDisplay);
        Graph.Impulse(repeat, "LoopIteration", whileDisplay);
        // A null result from ValidateImpulseConnections means no problem was found in this async
        // wiring.
        Assert.Null(g.Group.ValidateImpulseConnections());

        count.SetValue(2);
        condition.SetValue(true);
        await call.Execute(new TestContext());

        Assert.Equal(new[] { "for 0", "for 1", "while", "while", "last" }, log);
    }

    /// <summary>
    /// The write stores its input into a global of the context passed to Execute, which ReadGlobal
    /// reads back, and it pulses OnWritten once.
    /// </summary>
    [Fact]
    public void WriteGlobalStoresTheValueAndContinues()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var write = g.Add<WriteValueToGlobal<TestContext, int>>();
        var value = g.Add<ExternalValueInput<TestContext, int>>();
        var written = g.Add<ExternalImpulseDisplay<TestContext>>();
        g.Connect(write, "Value", value);
        Graph.Impulse(call, "Target", write);
        Graph.Impulse(write, "OnWritten", written);
        int pulses = 0;
        written.OnPulsed = c => pulses++;
        var context = new TestContext();

        value.SetValue(42);
        call.Execute(context);

        Assert.Equal(1, pulses);
        Assert.Equal(42, context.ReadGlobal(write.Global));
    }

    /// <summary>
    /// For the first call the latch's Variable is unset, so Set is expected to pulse OnFail while
    /// the upstream ObjectWrite still stores its text. Once Variable is set, Set stores 7 and
    /// pulses OnSet. Reset then stores the type default 0 and pulses OnReset.
    /// </summary>
    [Fact]
    public void WritesAndLatchesChangeAStoredVariable()
    {
        var g = new EngineGraph();
        var context = g.Context();
        var text = g.Add<StoredObject<string>>();
        var number = g.Add<StoredValue<int>>();
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var write = g.Add<ObjectWrite<FrooxEngineContext, string>>();
        var latch = g.Add<ValueWriteLatch<FrooxEngineContext, int>>();
        var source = g.Add<ExternalObjectInput<FrooxEngineContext, string>>();
        var setValue = g.Add<ExternalValueInput<FrooxEngineContext, int>>();
        var taken = new List<string>();
        // Each outcome impulse gets a display that logs its own name, so taken records the order
        // of outcomes across all three calls.
        foreach (var name in new[] { "OnSet", "OnReset", "OnFail" })
        {
            var display = g.Add<ExternalImpulseDisplay<FrooxEngineContext>>();
            display.OnPulsed = c => taken.Add(name);
            Graph.Impulse(latch, name, display);
        }
        // SetReference links the node's Variable reference to a stored variable, and connected
        // tells whether the link was made.
        Assert.True(g.Runtime.SetReference(write, "Variable", text).connected);
        g.Connect(write, "Value", source);
        g.Connect(latch, "SetValue", setValue);
        Graph.Impulse(call, "Target", write);
        Graph.Impulse(write, "OnWritten", latch.Set);
        source.SetValue("written");
        setValue.SetValue(7);

        call.Execute(context);
        Assert.Equal(new[] { "OnFail" }, taken);
        Assert.Equal("written", g.Runtime.EvaluateObject<string>(text, context));

        Assert.True(g.Runtime.SetReference(latch, "Variable", number).connected);
        // This call runs the write again and then latch.Set, which now has a target.
        call.Execute(context);
        Assert.Equal(7, g.Runtime.EvaluateValue<int>(number, context));
        Graph.Impulse(call, "Target", latch.Reset);
        call.Execute(context);
        Assert.Equal(0, g.Runtime.EvaluateValue<int>(number, context));
        Assert.Equal(new[] { "OnFail", "OnSet", "OnReset" }, taken);
    }

    /// <summary>
    /// Each node has a fixed input beside a list input that ConnectListInput fills. Match 20 in 10,
    /// 20, 30, 20 gives the first hit, index 1. c in a, b, c gives 2. Lerp 1.5 over 0, 10, 20 lies
    /// halfway between elements 1 and 2, giving 15.
    /// </summary>
    [Fact]
    public void AFixedArgumentBesideAnInputListIsReadFromItsOwnSlot()
    {
        var g = new Graph();
        var valueMatch = g.Add<IndexOfFirstValueMatch<int>>();
        g.Connect(valueMatch, "Match", g.Value(20));
        foreach (var value in new[] { 10, 20, 30, 20 })
            Assert.True(g.Runtime.ConnectListInput(valueMatch, "Values", g.Value(value)).connected);
        var objectMatch = g.Add<IndexOfFirstObjectMatch<string>>();
        g.Connect(objectMatch, "Match", g.Object("c"));
        foreach (var value in new[] { "a", "b", "c" })
            Assert.True(g.Runtime.ConnectListInput(objectMatch, "Values", g.Object(value)).connected);
        var lerp = g.Add<ValueMultiLerp<float>>();
        g.Connect(lerp, "Lerp", g.Value(1.5f));
        foreach (var value in new[] { 0f, 10f, 20f })
            Assert.True(g.Runtime.ConnectListInput(lerp, "Operands", g.Value(value)).connected);
        var context = new TestContext();

        Assert.Equal(1, g.Runtime.EvaluateValue<int>(valueMatch.Index, context));
        Assert.True(g.Runtime.EvaluateValue<bool>(valueMatch.FoundMatch, context));
        Assert.Equal(2, g.Runtime.EvaluateValue<int>(objectMatch.Index, context));
        Assert.Equal(15f, g.Runtime.EvaluateValue<float>(lerp, context));
    }

    /// <summary>
    /// Here Variable is joined with plain Connect to the stored variable rather than with
    /// SetReference, and the indirect write still stores 77 into it.
    /// </summary>
    [Fact]
    public void AStoredVariableConnectsByNameToAnIndirectWrite()
    {
        var g = new EngineGraph();
        var context = g.Context();
        var variable = g.Add<StoredValue<int>>();
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var write = g.Add<ValueIndirectWrite<FrooxEngineContext, int>>();
        g.Connect(write, "Variable", variable);
        g.Connect(write, "Value", g.Value(77));
        Graph.Impulse(call, "Target", write);

        call.Execute(context);

        Assert.Equal(77, g.Runtime.EvaluateValue<int>(variable, context));
    }

    /// <summary>
    /// The body removes the first element on each iteration, so the list shrinks from three items
    /// while the loop runs. The plain and async loops are each expected to pulse LoopFailed once
    /// and LoopEnd never.
    /// </summary>
    [Fact]
    public async Task ForEachWithIndexFailsWhenItsBodyShrinksTheList()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var asyncCall = g.Add<ExternalAsyncCall<TestContext>>();
        var items = g.Add<ExternalObjectInput<TestContext, List<string>>>();
        var loop = g.Add<ForEachWithIndexObject<List<string>, string>>();
        var asyncLoop = g.Add<AsyncForEachWithIndexObject<List<string>, string>>();
        var log = new List<string>();
        foreach (var node in new INode[] { loop, asyncLoop })
        {
            g.Connect(node, "Collection", items);
            var body = g.Add<ExternalImpulseDisplay<TestContext>>();
            body.OnPulsed = c => items.Value!.RemoveAt(0);
            Graph.Impulse(node, "LoopIteration", body);
            foreach (var end in new[] { "LoopEnd", "LoopFailed" })
            {
                var display = g.Add<ExternalImpulseDisplay<TestContext>>();
                display.OnPulsed = c => log.Add(end);
                Graph.Impulse(node, end, display);
            }
        }
        Graph.Impulse(call, "Target", loop);
        Graph.Impulse(asyncCall, "Target", asyncLoop);

        items.SetValue(new List<string> { "p", "q", "r" });
        call.Execute(new TestContext());
        // The sync run shrank the list, so a fresh three-item list is set before the async run.
        items.SetValue(new List<string> { "p", "q", "r" });
        await asyncCall.Execute(new TestContext());

        Assert.Equal(new[] { "LoopFailed", "LoopFailed" }, log);
    }

    /// <summary>
    /// With overload false, the runtime inserts one conversion node per link, and its type depends
    /// on the source. int? to object gets NullableToObjectCast&lt;int&gt;, and string to object
    /// gets ObjectCast&lt;string, object&gt;.
    /// </summary>
    [Fact]
    public void InsertedCastsComputeTheConvertedValue()
    {
        var g = new Graph();
        var nullable = g.Add<ExternalObjectInput<TestContext, int?>>();
        var text = g.Add<ExternalObjectInput<TestContext, string>>();
        var boxed = g.Add<ExternalObjectDisplay<TestContext, object>>();
        var upcast = g.Add<ExternalObjectDisplay<TestContext, object>>();
        var nullableCast = Assert.Single(g.Runtime.ConnectInput(boxed, "Input", nullable, overload: false).conversions!).conversionNode;
        var objectCast = Assert.Single(g.Runtime.ConnectInput(upcast, "Input", text, overload: false).conversions!).conversionNode;
        Assert.IsType<NullableToObjectCast<int>>(nullableCast);
        Assert.IsType<ObjectCast<string, object>>(objectCast);
        var context = new TestContext();

        nullable.SetValue(7);
        text.SetValue("text");
        Assert.Equal(7, g.Runtime.EvaluateObject<object>((IOutput)nullableCast, context));
        Assert.Equal("text", g.Runtime.EvaluateObject<object>((IOutput)objectCast, context));
        // A null int? is expected to come through as null, not as a boxed zero.
        nullable.SetValue(null);
        Assert.Null(g.Runtime.EvaluateObject<object>((IOutput)nullableCast, context));
    }

    /// <summary>
    /// A display linked to an input only hears SetValue while the input is in a scope whose context
    /// carries an ExecutionChangesDispatcher. Values 3 and 4 arrive; 5, set after RemovedFromScope,
    /// does not.
    /// </summary>
    [Fact]
    public void SetValueReachesADisplayThroughChangeTracking()
    {
        var g = new Graph();
        var input = g.Add<ExternalValueInput<TestContext, int>>();
        var display = g.Add<ExternalObjectDisplay<TestContext, object>>();
        g.Runtime.ConnectInput(display, "Input", input, overload: false);
        var shown = new List<object>();
        display.OnDisplay = (value, c) => shown.Add(value);
        var scope = new TestContext { Changes = new ExecutionChangesDispatcher<TestContext>(g.Group, () => new TestContext()) };

        input.AddedToScope(scope);
        input.SetValue(3);
        input.SetValue(4);
        input.RemovedFromScope(scope);
        input.SetValue(5);

        Assert.Equal(new object[] { 3, 4 }, shown);
    }
}
