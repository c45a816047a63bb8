// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FrooxEngine.ProtoFlux;

/// <summary>
/// A variable the engine gives graphs: a value kept in the node's store, read as its output and
/// written by the write, latch and increment nodes.
/// </summary>
[NodeCategory("Variables")]
[NodeName("Stored Value")]
public class StoredValue<T> : ValueFunctionNode<FrooxEngineContext, T>, IVariable<FrooxEngineContext, T> where T : unmanaged
{
    private ValueStore<T> _value;

    public T Read(FrooxEngineContext context) => _value.Read(context);

    public bool Write(T value, FrooxEngineContext context)
    {
        _value.Write(value, context);
        return true;
    }

    protected override T Compute(FrooxEngineContext context) => _value.Read(context);
}

/// <summary>
/// A variable holding an object, kept in the node's store.
/// </summary>
[NodeCategory("Variables")]
[NodeName("Stored Object")]
public class StoredObject<T> : ObjectFunctionNode<FrooxEngineContext, T>, IVariable<FrooxEngineContext, T>
{
    private ObjectStore<T> _value;

    public T Read(FrooxEngineContext context) => _value.Read(context);

    public bool Write(T value, FrooxEngineContext context)
    {
        _value.Write(value, context);
        return true;
    }

    protected override T Compute(FrooxEngineContext context) => _value.Read(context);
}
