using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// A node that holds a value that other nodes can read and write; it is referenced, or connected to
/// an input that expects a variable.
/// </summary>
public interface IVariable<C, T> : INode where C : ExecutionContext
{
    T Read(C context);

    /// <summary>
    /// Returns false when the value cannot be written.
    /// </summary>
    bool Write(T value, C context);
}

/// <summary>
/// A value kept for the duration of one execution; the runtime sets its offset in the stack frame.
/// </summary>
public struct ValueLocal<T> where T : unmanaged
{
    internal int offset;

    public T Read(ExecutionContext context) => context.Values.Read<T>(offset);

    public void Write(T value, ExecutionContext context) => context.Values.Write(offset, value);
}

/// <summary>
/// An object kept for the duration of one execution.
/// </summary>
public struct ObjectLocal<T>
{
    internal int offset;

    public T Read(ExecutionContext context) => context.Objects.Read<T>(offset);

    public void Write(T value, ExecutionContext context) => context.Objects.Write(offset, value);
}

/// <summary>
/// State a node keeps between executions.
/// </summary>
public interface IStore<T>
{
    T Read(ExecutionContext context);
    void Write(T value, ExecutionContext context);
    void Clear(ExecutionContext context);
}

/// <summary>
/// A value a node keeps between executions, in its runtime's store area.
/// </summary>
public struct ValueStore<T> : IStore<T> where T : unmanaged
{
    internal int offset;

    public T Read(ExecutionContext context) => StoreHelpers.RuntimeOf(context).ValueStores.Read<T>(offset);

    public void Write(T value, ExecutionContext context)
    {
        StoreHelpers.RuntimeOf(context).ValueStores.Write(offset, value);
        context.MarkEvaluationDirty();
    }

    /// <summary>
    /// The stored value in place, for reading and writing it.
    /// </summary>
    public ref T Access(ExecutionContext context) => ref StoreHelpers.RuntimeOf(context).ValueStores.Access<T>(offset);

    public void Clear(ExecutionContext context) => Write(default, context);
}

/// <summary>
/// An object a node keeps between executions, in its runtime's store area.
/// </summary>
public struct ObjectStore<T> : IStore<T>
{
    internal int offset;

    public T Read(ExecutionContext context) => StoreHelpers.RuntimeOf(context).ObjectStores.Read<T>(offset);

    public void Write(T value, ExecutionContext context)
    {
        StoreHelpers.RuntimeOf(context).ObjectStores.Write(offset, value);
        context.MarkEvaluationDirty();
    }

    public void Clear(ExecutionContext context) => Write(default!, context);
}

public static class StoreHelpers
{
    public static void Clear<T>(IStore<T> store, ExecutionContext context) => store.Clear(context);

    /// <summary>
    /// The runtime whose stack frame is running on the context; its store area holds the stores.
    /// </summary>
    internal static IExecutionRuntime RuntimeOf(ExecutionContext context) =>
        context.CurrentFrame?.Runtime ?? throw new InvalidOperationException("Stores can only be used while a runtime runs on the context");
}
