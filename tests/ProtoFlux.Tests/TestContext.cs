using System.Runtime.CompilerServices;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ExecutionContext = ProtoFlux.Runtimes.Execution.ExecutionContext;

namespace ProtoFlux.Tests;

/// <summary>
/// Loads the node assemblies before any test runs, as a host does before it connects nodes: casts
/// are found among the assemblies loaded when they are first searched.
/// </summary>
internal static class NodeAssemblies
{
    [ModuleInitializer]
    internal static void Load()
    {
        _ = typeof(ProtoFlux.Runtimes.Execution.Nodes.Operators.ValueAdd<int>).Assembly;
        _ = typeof(ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Slots.ChildrenCount).Assembly;
    }
}

/// <summary>
/// The context a plain host runs graphs with.
/// </summary>
public class TestContext : ExtendedExecutionContext<TestContext>
{
}

/// <summary>
/// A group with one execution runtime, as a host sets it up.
/// </summary>
public class Graph<C> where C : ExtendedExecutionContext<C>
{
    public readonly NodeGroup Group = new("Test");
    public readonly ExecutionRuntime<C> Runtime;

    public Graph()
    {
        Runtime = Group.AddRuntime<ExecutionRuntime<C>>();
    }

    public T Add<T>() where T : class, IExecutionNode<C>, new() => Runtime.AddNode<T>();

    /// <summary>
    /// A host input holding the value.
    /// </summary>
    public ExternalValueInput<C, T> Value<T>(T value) where T : unmanaged
    {
        var input = Add<ExternalValueInput<C, T>>();
        input.SetValue(value);
        return input;
    }

    public ExternalObjectInput<C, T> Object<T>(T value)
    {
        var input = Add<ExternalObjectInput<C, T>>();
        input.SetValue(value);
        return input;
    }

    public void Connect(INode node, string input, IOutput source)
    {
        var result = Runtime.ConnectInput(node, input, source);
        Xunit.Assert.True(result.connected, result.failReason);
    }

    public static void Impulse(INode node, string impulse, IOperation target) =>
        node.SetImpulseTarget(node.Metadata.GetImpulseByName(impulse)!.Index, target);
}

public class Graph : Graph<TestContext>
{
}

/// <summary>
/// A graph of the engine stand-in: a world, and the group hosted on one of its slots once
/// <see cref="Host"/> is called, as the engine joins them.
/// </summary>
public class EngineGraph : Graph<FrooxEngineContext>
{
    public readonly World World = new();

    public ProtoFluxNodeGroup? Hosted { get; private set; }

    public ProtoFluxNodeGroup Host(Slot? slot = null) => Hosted = World.ProtoFlux.AddGroup(Group, slot ?? World.RootSlot);

    public FrooxEngineContext Context() => Hosted?.CreateContext() ?? new FrooxEngineContext(World);
}
