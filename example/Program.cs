// The start: a short host that builds a graph of nodes from all three parts on a world of the engine
// stand-in, connects them, runs an impulse and a DSP graph fed from it, and prints what came back.
using System;
using System.Collections.Generic;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.DSP.Array;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using ProtoFlux.Runtimes.Execution.Nodes.Strings;

// The root slot gets a Room with three children, which the graph below counts and names.
var world = new World();
var room = world.RootSlot.AddSlot("Room");
room.AddSlot("Lamp");
room.AddSlot("Table");
room.AddSlot("Chair");

var group = new NodeGroup("Example");
var runtime = group.AddRuntime<ExecutionRuntime<FrooxEngineContext>>();

// Wraps ConnectInput so that any failed connection stops the program with the returned reason.
void Connect(INode node, string input, IOutput source)
{
    var result = runtime.ConnectInput(node, input, source);
    if (!result.connected)
        throw new InvalidOperationException(result.failReason);
}

// 002: area = side * side, its square root, and whether it exceeds a limit
var side = runtime.AddNode<ExternalValueInput<FrooxEngineContext, float>>();
var limit = runtime.AddNode<ExternalValueInput<FrooxEngineContext, float>>();
var area = runtime.AddNode<ValueMul<float>>();
var root = runtime.AddNode<Sqrt_Float>();
var large = runtime.AddNode<ValueGreaterThan<float>>();
// Both factors come from side, so area is side squared: side 3 gives 9, side 2 gives 4.
Connect(area, "A", side);
Connect(area, "B", side);
Connect(root, "N", area);
// With the limit set to 5 below, large is true for area 9 and false for area 4.
Connect(large, "A", area);
Connect(large, "B", limit);

// 003: the room's name and child count
var slot = runtime.AddNode<ExternalObjectInput<FrooxEngineContext, Slot>>();
var name = runtime.AddNode<GetSlotName>();
var children = runtime.AddNode<ChildrenCount>();
// Name and child count both read the slot input, which is later set to room with its three
// children.
Connect(name, "Instance", slot);
Connect(children, "Instance", slot);

// 002: the text shown when the area is large
var text = runtime.AddNode<ExternalObjectInput<FrooxEngineContext, string>>();
var format = runtime.AddNode<FormatString>();
Connect(format, "Format", text);
// Parameters are connected one at a time in this order, so name, children and area fill {0}, {1}
// and {2} of the format text set below.
foreach (var parameter in new IOutput[] { name, children, area })
{
    var result = runtime.ConnectListInput(format, "Parameters", parameter);
    if (!result.connected)
        throw new InvalidOperationException(result.failReason);
}

// 001: a call that loops once per child, then branches on the area
var call = runtime.AddNode<ExternalCall<FrooxEngineContext>>();
var loop = runtime.AddNode<For>();
var branch = runtime.AddNode<If>();
var perChild = runtime.AddNode<ExternalImpulseDisplay<FrooxEngineContext>>();
var whenLarge = runtime.AddNode<ExternalImpulseDisplay<FrooxEngineContext>>();
var whenSmall = runtime.AddNode<ExternalImpulseDisplay<FrooxEngineContext>>();
var rootDisplay = runtime.AddNode<ExternalObjectDisplay<FrooxEngineContext, object>>();
// The loop runs Count times, here once for each of room's three children.
Connect(loop, "Count", children);
Connect(branch, "Condition", large);
// The result of this connection is not checked, unlike the ones made through Connect.
runtime.ConnectInput(rootDisplay, "Input", root, overload: false);
// Impulses are wired by the index looked up by name in the node's metadata; an unknown name gives
// null, and reading Index from it throws.
call.SetImpulseTarget(call.Metadata.GetImpulseByName("Target")!.Index, loop);
loop.SetImpulseTarget(loop.Metadata.GetImpulseByName("LoopIteration")!.Index, perChild);
loop.SetImpulseTarget(loop.Metadata.GetImpulseByName("LoopEnd")!.Index, branch);
branch.SetImpulseTarget(branch.Metadata.GetImpulseByName("OnTrue")!.Index, whenLarge);
branch.SetImpulseTarget(branch.Metadata.GetImpulseByName("OnFalse")!.Index, whenSmall);

// Iteration is evaluated in the pulse's own context, so each pulse prints the current index and
// the name of room's child at that index.
perChild.OnPulsed = c => Console.WriteLine($"Child {runtime.EvaluateValue<int>(loop.Iteration, c)}: {room[runtime.EvaluateValue<int>(loop.Iteration, c)].Name}");
whenLarge.OnPulsed = c => Console.WriteLine(runtime.EvaluateObject<string>(format, c));
whenSmall.OnPulsed = c => Console.WriteLine($"{runtime.EvaluateObject<string>(name, c)} is small: area {runtime.EvaluateValue<float>(area, c)}");
rootDisplay.OnDisplay = (value, c) => Console.WriteLine($"Display received: sqrt(area) = {value}");

// Both checks only report; the program goes on whatever they return.
var validEvaluation = group.AreEvaluationConnectionsValid();
var impulseError = group.ValidateImpulseConnections();
Console.WriteLine($"Evaluation connections valid: {validEvaluation}; impulse connections: {impulseError?.Description ?? "valid"}");

// The group is hosted under room, and each run below takes a fresh context from the hosted group.
var hosted = world.ProtoFlux.AddGroup(group, room);
slot.SetValue(room);
text.SetValue("{0} has {1} children and an area of {2}");
limit.SetValue(5f);
// First run: side 3 gives area 9, above limit 5, so three child lines are followed by the
// formatted text. The second run, with side 2, gives area 4 and the small message.
side.SetValue(3f);
call.Execute(hosted.CreateContext());
side.SetValue(2f);
call.Execute(hosted.CreateContext());

// DSP: a 16-element sequence amplified by sqrt(area), computed in the execution runtime
var dsp = group.AddRuntime<DSP_Array_Runtime<FrooxEngineContext>>();
// The DSP runtime is given the execution runtime so that its Multiplier input can be fed from the
// execution node root.
dsp.ExecutionRuntime = runtime;
var sequence = dsp.AddNode<TestSequenceArrayNode>();
var amplify = dsp.AddNode<TestAmplifyArray>();
dsp.ConnectInput(amplify, "Input", sequence.Output);
dsp.ConnectInput(amplify, "Multiplier", root);
// Processing is awaited on the amplify output with a fresh context; side is still 2, so root
// evaluates to sqrt(4) = 2 as the multiplier.
var buffer = (DSP_Array_Buffer<float>)await dsp.Process(amplify.Output, new DSP_Array_Context { ExecutionContext = hosted.CreateContext() });
Console.WriteLine("DSP result: " + string.Join(", ", buffer.Buffer));
