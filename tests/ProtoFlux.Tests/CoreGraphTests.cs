/*
 * xUnit tests that build a node graph through a Graph object and its Runtime and Group. They check
 * how nodes join and leave a group, how inputs connect through a cast or an overload swap, how
 * impulse and evaluation links are validated, how cached queries and node enumeration behave, and
 * how change tracking, operation indices and nested-node paths work. Each test builds its own
 * graph, so no state is shared between tests. Within a test, wiring comes first, then values are
 * set, then the graph is executed or evaluated. Two private node types at the end provide a fixed
 * operation ahead of an operation list, and a nested node aimed at another runtime.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using Xunit;

namespace ProtoFlux.Tests;

public class CoreGraphTests
{
    [Fact]
    public void AddedNodesGetGroupIndicesAndRemovedOnesLeave()
    {
        var g = new Graph();
        var first = g.Add<If>();
        var second = g.Add<For>();
        // Group indices follow insertion order, so the first node added gets 0 and the second gets
        // 1.
        Assert.Equal(new[] { 0, 1 }, new[] { first.IndexInGroup, second.IndexInGroup });
        // Adding a node the runtime already holds throws instead of adding a second copy.
        Assert.Throws<InvalidOperationException>(() => g.Runtime.AddNode(first));

        Assert.True(g.Runtime.RemoveNode(first));
        // A second removal returns false because the node is already gone.
        Assert.False(g.Runtime.RemoveNode(first));
        Assert.Equal(1, g.Runtime.NodeCount);
        // Once index 0 is removed, asking for index 0 returns the remaining node.
        Assert.Same(second, g.Runtime.GetNode(0));
    }

    [Fact]
    public void ConnectInputByNameFeedsTheNode()
    {
        var g = new Graph();
        var count = g.Add<ExternalValueInput<TestContext, int>>();
        var loop = g.Add<For>();
        var call = g.Add<ExternalCall<TestContext>>();
        var display = g.Add<ExternalImpulseDisplay<TestContext>>();
        g.Connect(loop, "Count", count);
        // Graph.Impulse links an impulse output, named by string, to a target node: the call
        // starts the loop, and each LoopIteration pulses the display.
        Graph.Impulse(call, "Target", loop);
        Graph.Impulse(loop, "LoopIteration", display);
        var iterations = new List<int>();
        // Each pulse evaluates the loop's Iteration output in the pulsing context, which records
        // the current index.
        display.OnPulsed = c => iterations.Add(g.Runtime.EvaluateValue<int>(loop.Iteration, c));

        // A count of 3 is set before Execute, so the loop runs iterations 0, 1 and 2.
        count.SetValue(3);
        call.Execute(new TestContext());

        // GetInputSource takes a numeric index, which is looked up from the metadata by input
        // name.
        Assert.Same(count, loop.GetInputSource(loop.Metadata.GetInputByName("Count")!.Index));
        Assert.Equal(new[] { 0, 1, 2 }, iterations);
    }

    [Fact]
    public void ConnectingAnotherTypeInsertsACastOrIsRefusedWithAReason()
    {
        var g = new Graph();
        var number = g.Add<ExternalValueInput<TestContext, int>>();
        var display = g.Add<ExternalObjectDisplay<TestContext, object>>();
        // With overload set to false the display node cannot be replaced, so an int can only reach
        // the object input through a conversion node.
        var result = g.Runtime.ConnectInput(display, "Input", number, overload: false);
        Assert.True(result.connected);
        // Exactly one conversion is inserted, a ValueToObjectCast<int>, and it becomes the
        // display's source in place of the number node.
        var cast = Assert.IsType<ValueToObjectCast<int>>(Assert.Single(result.conversions!).conversionNode);
        Assert.Same(cast, display.GetInputSource(0));
        number.SetValue(5);
        // Evaluating the cast reads through to the number node and yields the boxed 5.
        Assert.Equal(5, g.Runtime.EvaluateObject<object>(cast, new TestContext()));

        var text = g.Add<ExternalObjectInput<TestContext, string>>();
        var branch = g.Add<If>();
        // This link is refused with a non-empty reason, and Condition stays unconnected.
        var refused = g.Runtime.ConnectInput(branch, "Condition", text);
        Assert.False(refused.connected);
        Assert.False(string.IsNullOrEmpty(refused.failReason));
        Assert.Null(branch.GetInputSource(0));
    }

    [Fact]
    public void ANewInputTypeSwapsTheNodeForItsOverload()
    {
        var g = new Graph();
        var uri = g.Add<ExternalObjectInput<TestContext, Uri>>();
        var display = g.Add<ExternalObjectDisplay<TestContext, string>>();

        // Overloading is allowed by default, so instead of a conversion the display is swapped for
        // its Uri variant.
        var result = g.Runtime.ConnectInput(display, "Input", uri);

        Assert.True(result.connected, result.failReason);
        // SwappedNodes maps each old node (key) to its replacement (value), and there is one entry
        // here.
        var swapped = Assert.Single(result.overload!.SwappedNodes);
        Assert.Same(display, swapped.Key);
        var replacement = Assert.IsType<ExternalObjectDisplay<TestContext, Uri>>(swapped.Value);
        Assert.Same(uri, replacement.GetInputSource(0));
        // The old node leaves the runtime and the replacement joins it.
        Assert.DoesNotContain(display, g.Runtime.Nodes);
        Assert.Contains(replacement, g.Runtime.Nodes);
    }

    [Fact]
    public void ImpulseValidationRefusesSyncIntoAsyncAndContinuationLoops()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var asyncLoop = g.Add<AsyncFor>();
        var first = g.Add<If>();
        var second = g.Add<If>();
        var display = g.Add<ExternalImpulseDisplay<TestContext>>();

        // The call's Target cannot point at the AsyncFor, although it may point at a plain If.
        Assert.False(call.CanImpulse("Target", asyncLoop));
        Assert.True(call.CanImpulse("Target", first));
        Graph.Impulse(call, "Target", first);
        Graph.Impulse(first, "OnTrue", second);
        Graph.Impulse(second, "OnFalse", display);
        // A null result means the chain call, first, second, display passes validation.
        Assert.Null(g.Group.ValidateImpulseConnections());

        // Pointing second back at first closes a continuation loop, which is reported as
        // ImpulseLoopError.
        Graph.Impulse(second, "OnTrue", first);
        Assert.IsType<ImpulseLoopError>(g.Group.ValidateImpulseConnections());

        // Sending second's OnTrue into the AsyncFor makes validation report an ImpulseFlowError.
        Graph.Impulse(second, "OnTrue", asyncLoop);
        Assert.IsType<ImpulseFlowError>(g.Group.ValidateImpulseConnections());
    }

    [Fact]
    public void CanImpulseRefusesTheLinkThatWouldCloseAContinuationLoop()
    {
        var g = new Graph();
        var loop = g.Add<For>();
        var branch = g.Add<If>();
        var display = g.Add<ExternalImpulseDisplay<TestContext>>();
        Graph.Impulse(loop, "LoopEnd", branch);

        // After LoopEnd feeds branch, linking branch back to the loop, or branch to itself, would
        // close a loop, so both are refused; a display target closes none.
        Assert.False(branch.CanImpulse("OnFalse", loop));
        Assert.False(branch.CanImpulse("OnTrue", branch));
        Assert.True(branch.CanImpulse("OnFalse", display));
    }

    [Fact]
    public void CachedNodeQueriesSeeNodesAddedAndRemovedLater()
    {
        var g = new Graph();
        g.Add<If>();
        var removed = g.Add<If>();
        int Visited()
        {
            int count = 0;
            // Passing cache: true makes the group keep the query, and the later counts show that
            // the cached result follows changes.
            g.Group.ForeachNode<If>((node, context) => count++, cache: true);
            return count;
        }
        Assert.Equal(2, g.Runtime.GetNodesOfType<If>(cache: true).Count());
        Assert.Equal(2, Visited());

        // A node added after the first cached query still appears in the cached list and in
        // ForeachNode.
        g.Add<If>();
        Assert.Equal(3, g.Runtime.GetNodesOfType<If>(cache: true).Count());
        Assert.Equal(3, Visited());
        g.Runtime.RemoveNode(removed);
        // A removal is reflected in the cached result as well.
        Assert.Equal(2, g.Runtime.GetNodesOfType<If>(cache: true).Count());
    }

    [Fact]
    public void EvaluationValidationFindsDataLoops()
    {
        var g = new Graph();
        var a = g.Add<ObjectCast<object, object>>();
        var b = g.Add<ObjectCast<object, object>>();
        // a reads from b, a one-way chain that validates.
        a.SetInputSource(0, b);
        Assert.True(g.Group.AreEvaluationConnectionsValid());
        // Letting b read from a would form a cycle, so CanEvaluate refuses it; setting the source
        // anyway is not blocked, and group validation then fails.
        Assert.False(b.CanEvaluate(0, a));

        b.SetInputSource(0, a);
        Assert.False(g.Group.AreEvaluationConnectionsValid());
    }

    [Fact]
    public void NodeQueryWalksInputsAndImpulses()
    {
        var g = new Graph();
        var call = g.Add<ExternalCall<TestContext>>();
        var branch = g.Add<If>();
        var condition = g.Add<ExternalValueInput<TestContext, bool>>();
        var display = g.Add<ExternalImpulseDisplay<TestContext>>();
        var unrelated = g.Add<For>();
        g.Connect(branch, "Condition", condition);
        Graph.Impulse(call, "Target", branch);
        Graph.Impulse(branch, "OnTrue", display);

        // Enumeration starts after call, so call itself is never yielded, and it follows only
        // impulse links.
        var impulsesOnly = call.EnumerateNodes(new NodeQueryContext { WalkImpulseTargets = true }).ToList();
        var both = call.EnumerateNodes(new NodeQueryContext { WalkImpulseTargets = true, WalkEvaluationInputs = true }).ToList();

        Assert.Equal(new INode[] { branch, display }, impulsesOnly);
        // With evaluation inputs also walked, branch's input condition comes before its impulse
        // target display, and the unconnected For node is never reached.
        Assert.Equal(new INode[] { branch, condition, display }, both);
        Assert.DoesNotContain(unrelated, both);
    }

    [Fact]
    public void ChangeTrackingMarksTheListenersOfAChangedSource()
    {
        var g = new Graph();
        var input = g.Add<ExternalValueInput<TestContext, int>>();
        var other = g.Add<ExternalValueInput<TestContext, int>>();
        var listener = g.Add<ExternalObjectDisplay<TestContext, object>>();
        // With overload false, a cast is inserted between input and listener, as in the conversion
        // test above.
        g.Runtime.ConnectInput(listener, "Input", input, overload: false);

        g.Group.RebuildChangeTrackingData();
        var changed = new HashSet<ElementPath<INode>>();
        // other has no listeners, so nothing is added to the set.
        g.Group.OutputChanged(new ElementPath<IOutput>(other), changed);
        Assert.Empty(changed);
        g.Group.OutputChanged(new ElementPath<IOutput>(input), changed);

        // The listener is marked even though its direct source is the inserted cast.
        var listened = Assert.Single(changed);
        Assert.Equal(listener, listened.element);
        // Nesting a path under another element gives a path that is not equal to the bare one.
        Assert.False(listened.Equals(listened.Nest(input)));
    }

    [Fact]
    public void AnOperationListElementIsCountedAfterTheFixedOperations()
    {
        var node = new StartAndEntries();
        node.Entries.AddOperation();

        // The fixed Start operation is counted first as 0, so the single list element gets linear
        // index 1.
        int linear = node.Entries.GetOperation(0).FindLinearOperationIndex();

        Assert.Equal(1, linear);
        Assert.True(node.CanOperationContinueTo(linear, "Entered"));
        // Start is limited by PossibleContinuations to Started, so it may not continue to Entered,
        // while the list element may.
        Assert.False(node.CanOperationContinueTo(node.Start.FindLinearOperationIndex(), "Entered"));
    }

    [Fact]
    public void ExitingANestedNodeThatWasRefusedEntryLeavesThePathAsItWas()
    {
        var root = new Graph();
        var inner = new Graph();
        var intoInner = new Nested(inner.Runtime);
        var backToRoot = new Nested(root.Runtime);
        var context = new NodeEnumerationContext();
        context.Begin(root.Group);

        Assert.True(context.TryEnterNestedNode(intoInner));
        // backToRoot targets the root group, which the path already holds, and entry is refused.
        Assert.False(context.TryEnterNestedNode(backToRoot));
        // Exiting a node that was refused entry leaves intoInner on the path, so the depth stays
        // 1.
        context.ExitNestedNode(backToRoot);

        Assert.Equal(1, context.CurrentDepth);
        Assert.Same(intoInner, context.GetNodePath(0));
        Assert.False(context.TryEnterNestedNode(backToRoot));
        context.ExitNestedNode(backToRoot);
        // Exits happen in reverse order of entry before End.
        context.ExitNestedNode(intoInner);
        context.End();
    }

    /// <summary>
    /// A fixed operation that only continues to Started, before a list of operations.
    /// </summary>
    private class StartAndEntries : VoidNode<TestContext>
    {
        public Continuation Started = default!;
        public Continuation Entered = default!;

        [PossibleContinuations("Started")]
        public readonly Operation Start;
        public readonly SyncOperationList Entries;

        public StartAndEntries()
        {
            // Start and the Entries list each take 0 in their own constructor call; the linear
            // index places list elements after the fixed operation.
            Start = new Operation(this, 0);
            Entries = new SyncOperationList(this, 0);
        }
    }

    /// <summary>
    /// A nested node that runs the target runtime's group.
    /// </summary>
    private class Nested(NodeRuntime target) : VoidNode<TestContext>, INestedNode
    {
        public NodeGroup TargetGroup => TargetRuntime.Group;
        public NodeRuntime TargetRuntime { get; } = target;
        /// <summary>
        /// No import is mapped, and every export is passed through unchanged.
        /// </summary>
        public IOutput? GetImportSource(IOutput importOutput) => null;
        public IOutput GetTargetExport(IOutput output) => output;
    }
}
