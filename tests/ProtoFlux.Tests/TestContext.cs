using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Tests;

/// <summary>
/// The context a plain host runs graphs with.
/// </summary>
public class TestContext : ExtendedExecutionContext<TestContext>
{
}

/// <summary>
/// A group with one execution runtime, as a host sets it up.
/// </summary>
public class Graph
{
    public readonly NodeGroup Group = new("Test");
    public readonly ExecutionRuntime<TestContext> Runtime;

    public Graph()
    {
        Runtime = Group.AddRuntime<ExecutionRuntime<TestContext>>();
    }

    public T Add<T>() where T : class, IExecutionNode<TestContext>, new() => Runtime.AddNode<T>();

    public void Connect(INode node, string input, IOutput source)
    {
        var result = Runtime.ConnectInput(node, input, source);
        Xunit.Assert.True(result.connected, result.failReason);
    }

    public static void Impulse(INode node, string impulse, IOperation target) =>
        node.SetImpulseTarget(node.Metadata.GetImpulseByName(impulse)!.Index, target);
}
