/*
 * Hosts graphs of engine nodes in a world and checks how they respond to world updates, user
 * input, slot hierarchy and component events. Each test builds an EngineGraph, adds nodes and
 * constant inputs through the Value and Object helpers, and wires impulses to Counter displays
 * that record what fired. It then calls Host to place the group in the world and drives it with
 * ExternalCall, SetValue, input changes or World.Update. Wiring is finished before Host is called,
 * and node globals such as a receiver's Tag are written on the object that Host returns.
 */
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Async;
using ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine.Physics;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Animation;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Keyboard;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Input.Mouse;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using Xunit;

namespace ProtoFlux.Tests;

/// <summary>
/// The engine nodes of the third part running in groups hosted on a world of the engine stand-in,
/// driven by the world's updates and the events a host raises.
/// </summary>
public class EngineBehaviourTests
{
    /// <summary>
    /// Adds a display whose callback runs with the context of each pulse; tests use it to count or
    /// log impulses.
    /// </summary>
    private static ExternalImpulseDisplay<FrooxEngineContext> Counter(Graph<FrooxEngineContext> g, ImpulseDisplayHandler<FrooxEngineContext> onPulse)
    {
        var display = g.Add<ExternalImpulseDisplay<FrooxEngineContext>>();
        display.OnPulsed = onPulse;
        return display;
    }

    /// <summary>
    /// Returns the source so a test can change the value later with SetValue. The unmanaged
    /// constraint limits this helper to value types.
    /// </summary>
    private static ExternalValueInput<FrooxEngineContext, T> Value<T>(Graph<FrooxEngineContext> g, INode node, string input, T value)
        where T : unmanaged
    {
        var source = g.Value(value);
        g.Connect(node, input, source);
        return source;
    }

    private static ExternalObjectInput<FrooxEngineContext, T> Object<T>(Graph<FrooxEngineContext> g, INode node, string input, T value)
    {
        var source = g.Object(value);
        g.Connect(node, input, source);
        return source;
    }

    [Fact]
    public void DynamicImpulseWithValueReachesOnlyReceiversBelowTheTarget()
    {
        var g = new EngineGraph();
        // Two sibling slots under the root: receivers hosted below Target should hear the impulse,
        // and those under Elsewhere should not.
        var target = g.World.RootSlot.AddSlot("Target");
        var elsewhere = g.World.RootSlot.AddSlot("Elsewhere");
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var trigger = g.Add<DynamicImpulseTriggerWithValue<int>>();
        Object(g, trigger, "Tag", "hit");
        Object(g, trigger, "TargetHierarchy", target);
        Value(g, trigger, "Value", 42);
        var received = new List<string>();
        Graph.Impulse(call, "Target", trigger);
        // TriggeredCount is read when Next runs, after the trigger has finished.
        Graph.Impulse(trigger, "Next", Counter(g, c => received.Add("count " + g.Runtime.EvaluateValue<int>(trigger.TriggeredCount, c))));
        g.Host();

        foreach (var (name, slot) in new[] { ("below", target.AddSlot("Child")), ("elsewhere", elsewhere) })
        {
            // Each receiver lives in its own graph, hosted on its own slot, with its Tag global
            // set to the trigger's tag.
            var other = new Graph<FrooxEngineContext>();
            var receiver = other.Add<DynamicImpulseReceiverWithValue<int>>();
            var display = Counter(other, c => received.Add(name + " " + other.Runtime.EvaluateValue<int>(receiver.Value, c)));
            Graph.Impulse(receiver, "OnTriggered", display);
            g.World.ProtoFlux.AddGroup(other.Group, slot).WriteGlobal(receiver.Tag, "hit");
        }

        call.Execute(g.Context());

        // Only the receiver below Target ran, with value 42. It ran before Next, where the trigger
        // reported one receiver.
        Assert.Equal(new[] { "below 42", "count 1" }, received);
    }

    [Fact]
    public async Task DynamicImpulseWithDataFromTheHostRunsInTheCallersFlow()
    {
        var g = new EngineGraph();
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var receiver = g.Add<DynamicImpulseReceiverWithObject<string>>();
        var delivered = new List<FrooxEngineContext>();
        // The dynamic impulse is raised from inside the call's flow, using the call's context.
        Graph.Impulse(call, "Target", Counter(g, c => DynamicImpulseHelper.Singleton.TriggerDynamicImpulseWithArgument(g.World.RootSlot, "data", false, "text", c)));
        Graph.Impulse(receiver, "OnTriggered", Counter(g, delivered.Add));
        g.Host().WriteGlobal(receiver.Tag, "data");
        var context = g.Context();

        call.Execute(context);

        // The receiver got the very context object that the caller passed in, so it ran
        // synchronously in that flow.
        Assert.Same(context, Assert.Single(delivered));
        g.World.RootSlot.AttachComponent<AsyncDynamicImpulseReceiverWithObject<string>.Proxy>(proxy => proxy.Tag = "data");
        // The async form returns the number of receivers it reached; one proxy carries the tag,
        // giving 1.
        Assert.Equal(1, await DynamicImpulseHelper.Singleton.TriggerAsyncDynamicImpulseWithArgument(g.World.RootSlot, "data", false, "text"));
    }

    [Fact]
    public void FireOnChangeFiresOncePerChangeAndItsProxyKeepsTheLastValue()
    {
        var g = new EngineGraph();
        var fire = g.Add<FireOnValueChange<int>>();
        var input = Value(g, fire, "Value", 1);
        int fired = 0;
        Graph.Impulse(fire, "OnChanged", Counter(g, _ => fired++));
        var slot = g.World.RootSlot.AddSlot("Graph");
        g.Host(slot);

        // Starting from 1, the writes 1, 2, 2, 3 contain two real changes, 1→2 and 2→3; writing an
        // equal value again does not count.
        input.SetValue(1);
        input.SetValue(2);
        input.SetValue(2);
        input.SetValue(3);
        g.World.Update();

        Assert.Equal(2, fired);
        // Hosting on a slot attaches a ValueProxy there, which holds the last value seen, 3.
        var proxy = Assert.IsAssignableFrom<ILastValueProxy<int>>(slot.GetComponent<ValueProxy<int>>());
        Assert.Equal(3, proxy.Last);
    }

    [Fact]
    public void KeyAndMouseStatesAreReadFromTheWorldInput()
    {
        var g = new EngineGraph();
        // The key and mouse nodes read input through a local user, which is added here.
        g.World.AddUser("Local", isLocal: true);
        var pressed = g.Add<KeyPressed>();
        var held = g.Add<KeyHeld>();
        var key = Value(g, pressed, "Key", Key.Space);
        g.Connect(held, "Key", key);
        var mouseHeld = g.Add<LeftMouseHeld>();
        var position = g.Add<MousePosition>();
        g.Host();
        var input = g.World.InputInterface;
        bool[] Keys(FrooxEngineContext c) =>
            new[] { g.Runtime.EvaluateValue<bool>(pressed, c), g.Runtime.EvaluateValue<bool>(held, c) };

        // Each check uses a fresh context, so the results come from the world's input rather than
        // from anything stored in a context.
        input.SetKey(Key.Space, true);
        input.Mouse!.LeftButton.UpdateState(true);
        input.Mouse.WindowPosition.Value = new float2(120f, 45f);
        Assert.Equal(new[] { true, true }, Keys(g.Context()));
        Assert.True(g.Runtime.EvaluateValue<bool>(mouseHeld, g.Context()));
        Assert.Equal(new float2(120f, 45f), g.Runtime.EvaluateValue<float2>(position, g.Context()));

        // After an update the key is still held but no longer newly pressed, so KeyPressed becomes
        // false while KeyHeld stays true.
        g.World.Update();
        Assert.Equal(new[] { false, true }, Keys(g.Context()));
        // A world in the background reports no keys at all.
        g.World.Focus = World.WorldFocus.Background;
        Assert.Equal(new[] { false, false }, Keys(g.Context()));
    }

    [Fact]
    public void ListenersOfContinuouslyChangingValuesRunOnEveryUpdate()
    {
        var g = new EngineGraph();
        g.World.AddUser("Local", isLocal: true);
        var onTrue = g.Add<FireOnTrue>();
        var held = g.Add<KeyHeld>();
        Value(g, held, "Key", Key.Space);
        g.Connect(onTrue, "Condition", held);
        var onChange = g.Add<FireOnValueChange<int>>();
        var children = g.Add<ChildrenCount>();
        var parent = g.World.RootSlot.AddSlot("Parent");
        Object(g, children, "Instance", parent);
        g.Connect(onChange, "Value", children);
        int trues = 0, changes = 0;
        Graph.Impulse(onTrue, "OnChanged", Counter(g, _ => trues++));
        Graph.Impulse(onChange, "OnChanged", Counter(g, _ => changes++));
        g.Host();
        var counts = new List<(int, int)>();
        // Sets the key, runs one update and records both counters, so each entry shows the totals
        // after that update.
        void Update(bool pressed)
        {
            g.World.InputInterface.SetKey(Key.Space, pressed);
            g.World.Update();
            counts.Add((trues, changes));
        }

        Update(true);
        var child = parent.AddSlot("Child");
        Update(false);
        child.Destroy();
        Update(false);
        Update(true);

        // Trace: update 1 presses Space (trues 1) while the child count stays 0. Update 2 sees one
        // child (changes 1), and update 3 sees zero again (changes 2). Update 4 presses Space anew
        // (trues 2). Releasing the key fires nothing, and the starting count of 0 is not counted
        // as a change.
        Assert.Equal(new[] { (1, 0), (1, 1), (1, 2), (2, 2) }, counts);
    }

    [Fact]
    public void GrabbableEventsFireOnGrabAndRelease()
    {
        var g = new EngineGraph();
        var grabbed = g.Add<OnGrabbableGrabbed>();
        var released = g.Add<OnGrabbableReleased>();
        var log = new List<string>();
        Graph.Impulse(grabbed, "OnGrabbed", Counter(g, _ => log.Add("grabbed")));
        Graph.Impulse(released, "OnReleased", Counter(g, _ => log.Add("released")));
        var grabbable = g.World.RootSlot.AddSlot("Box").AttachComponent<Grabbable>();
        var grabber = g.World.RootSlot.AddSlot("Hand").AttachComponent<Grabber>();
        var hosted = g.Host();
        // Each node's Grabbable global names the component whose events it listens for.
        hosted.WriteGlobal(grabbed.Grabbable, (IGrabbable)grabbable);
        hosted.WriteGlobal(released.Grabbable, (IGrabbable)grabbable);

        Assert.True(grabber.Grab(grabbable));
        // The log is read only after a world update has followed the grab, and again after the
        // release.
        g.World.Update();
        Assert.Equal(new[] { "grabbed" }, log);
        grabber.Release();
        g.World.Update();
        Assert.Equal(new[] { "grabbed", "released" }, log);
    }

    [Fact]
    public void CharacterVelocityIsSetThenAnImpulseIsAppliedByMass()
    {
        var g = new EngineGraph();
        var character = g.World.RootSlot.AddSlot("Character").AttachComponent<CharacterController>();
        // A mass of 2 halves the velocity change that an impulse produces.
        character.Mass = 2f;
        var call = g.Add<ExternalCall<FrooxEngineContext>>();
        var set = g.Add<SetCharacterVelocity>();
        var impulse = g.Add<ApplyCharacterImpulse>();
        var velocity = g.Add<CharacterLinearVelocity>();
        var source = Object(g, set, "Character", character);
        g.Connect(impulse, "Character", source);
        g.Connect(velocity, "Character", source);
        Value(g, set, "Velocity", new float3(3f, 0f, 0f));
        Value(g, impulse, "Impulse", new float3(0f, 4f, -2f));
        Graph.Impulse(call, "Target", set);
        Graph.Impulse(set, "Next", impulse);
        g.Host();

        call.Execute(g.Context());

        // Setting the velocity gives (3, 0, 0). The impulse (0, 4, -2) divided by the mass of 2
        // adds (0, 2, -1), giving (3, 2, -1) on both the component and the velocity node.
        Assert.Equal(new float3(3f, 2f, -1f), character.LinearVelocity);
        Assert.Equal(new float3(3f, 2f, -1f), g.Runtime.EvaluateValue<float3>(velocity, g.Context()));
    }

    [Fact]
    public async Task UpdatesDelayFinishesOnTheUpdateItWaitsFor()
    {
        var g = new EngineGraph();
        var call = g.Add<ExternalAsyncCall<FrooxEngineContext>>();
        var delay = g.Add<DelayUpdates>();
        Value(g, delay, "Updates", 3);
        int? finishedAt = null;
        Graph.Impulse(call, "Target", delay);
        Graph.Impulse(delay, "Next", Counter(g, _ => finishedAt = g.World.Time.LocalUpdateIndex));
        g.Host();

        // The update index before the call; the node should continue exactly three updates later.
        int start = g.World.Time.LocalUpdateIndex;
        var run = call.Execute(g.Context());
        // Runs at most five updates and stops as soon as the async run completes, so finishing
        // late would show as a later index.
        for (int i = 0; i < 5 && !run.IsCompleted; i++)
            g.World.Update();

        await run.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(start + 3, finishedAt);
    }

    [Fact]
    public async Task TweenEasesTheFieldToItsTargetThenContinues()
    {
        var g = new EngineGraph();
        var field = new Sync<float>(0f);
        var call = g.Add<ExternalAsyncCall<FrooxEngineContext>>();
        var tween = g.Add<TweenValue<float>>();
        // Target is connected as an IField<float> object, so the tween writes into the Sync field.
        Object<IField<float>>(g, tween, "Target", field);
        Value(g, tween, "From", 2f);
        Value(g, tween, "To", 10f);
        Value(g, tween, "Duration", 1f);
        Value(g, tween, "Curve", CurvePreset.Linear);
        int done = 0;
        Graph.Impulse(call, "Target", tween);
        Graph.Impulse(tween, "OnDone", Counter(g, _ => done++));
        g.Host();

        var run = call.Execute(g.Context());
        // The field takes the From value at once, before any update.
        Assert.Equal(2f, field.Value);
        g.World.Update(0.5f);
        // Linear over one second: after 0.5 s the value is 2 + (10 − 2) × 0.5 = 6, and OnDone has
        // not fired yet.
        Assert.Equal(6f, field.Value);
        Assert.Equal(0, done);
        g.World.Update(0.5f);

        await run.WaitAsync(TimeSpan.FromSeconds(5));
        // After the full second the field reaches To, and OnDone has fired once.
        Assert.Equal(10f, field.Value);
        Assert.Equal(1, done);
    }

    /// <summary>
    /// A smooth lerp of floats that moves the given fraction of the way on each update.
    /// </summary>
    [Fact]
    public void SmoothLerpMovesTowardItsTargetOverUpdates()
    {
        var g = new EngineGraph();
        var lerp = g.Add<SmoothLerp<float>>();
        var input = Value(g, lerp, "Input", 4f);
        Value(g, lerp, "Speed", 5f);
        g.Host();
        float Current() => g.Runtime.EvaluateValue<float>(lerp, g.Context());

        g.World.Update(0.1f);
        // The first update starts from the input itself, 4, since there is no earlier value to
        // ease from.
        Assert.Equal(4f, Current());
        input.SetValue(12f);
        g.World.Update(0.1f);
        // After the input jumps to 12, each 0.1 s update moves only part of the way: to 6, then to
        // 8, checked to four places.
        Assert.Equal(6f, Current(), 4);
        g.World.Update(0.1f);
        Assert.Equal(8f, Current(), 4);
    }
}
