using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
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
        Assert.Equal(2, g.Runtime.NodeCount);
        Assert.Equal(new[] { 0, 1 }, new[] { first.IndexInGroup, second.IndexInGroup });
        Assert.Throws<InvalidOperationException>(() => g.Runtime.AddNode(first));

        Assert.True(g.Runtime.RemoveNode(first));
        Assert.False(g.Runtime.RemoveNode(first));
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
        Graph.Impulse(call, "Target", loop);
        Graph.Impulse(loop, "LoopIteration", display);
        var iterations = new List<int>();
        display.OnPulsed = c => iterations.Add(g.Runtime.EvaluateValue<int>(loop.Iteration, c));

        count.SetValue(3);
        call.Execute(new TestContext());

        Assert.Same(count, loop.GetInputSource(loop.Metadata.GetInputByName("Count")!.Index));
        Assert.Equal(new[] { 0, 1, 2 }, iterations);
    }
}
