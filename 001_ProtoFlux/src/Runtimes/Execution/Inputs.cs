using System;
using System.Collections.Generic;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

/// <summary>
/// A value input the node evaluates itself, when and if it needs it.
/// </summary>
public struct ValueInput<T> : IInputSlot, IDefaultValueSlot where T : unmanaged
{
    public IOutput? Source { get; set; }
    public int Index { get; set; }

    /// <summary>
    /// The value read while nothing is connected.
    /// </summary>
    public T DefaultValue { get; private set; }

    object? IDefaultValueSlot.DefaultValue { set => DefaultValue = (T)value!; }
}

/// <summary>
/// An object input the node evaluates itself, when and if it needs it.
/// </summary>
public struct ObjectInput<T> : IInputSlot, IDefaultValueSlot
{
    public IOutput? Source { get; set; }
    public int Index { get; set; }
    public T DefaultValue { get; private set; }

    object? IDefaultValueSlot.DefaultValue { set => DefaultValue = (T)value!; }
}

/// <summary>
/// A value input evaluated onto the stack before the node runs.
/// </summary>
public struct ValueArgument<T> : IInputSlot where T : unmanaged
{
    public IOutput? Source { get; set; }
    public int Index { get; set; }
}

/// <summary>
/// An object input evaluated onto the stack before the node runs.
/// </summary>
public struct ObjectArgument<T> : IInputSlot
{
    public IOutput? Source { get; set; }
    public int Index { get; set; }
}

/// <summary>
/// Shared part of the input lists: the connected outputs, the owner node and the list's index.
/// </summary>
public abstract class InputListBase<T> : IInputList, IOwnedInputList
{
    private readonly List<IOutput?> sources = new();

    public Node? Owner { get; private set; }
    public int ListIndex { get; private set; }

    /// <summary>
    /// The value of elements with nothing connected.
    /// </summary>
    public T DefaultValue { get; private set; } = default!;

    public int Count => sources.Count;

    public IOutput? GetInputSource(int index) => sources[index];

    public void SetInputSource(int index, IOutput? source) => sources[index] = source;

    public Type GetInputType(int index) => typeof(T);

    public void AddInput(IOutput? source) => sources.Add(source);

    public void Clear() => sources.Clear();

    void IOwnedInputList.Bind(Node owner, int listIndex, object? defaultValue)
    {
        Owner = owner;
        ListIndex = listIndex;
        if (defaultValue != null)
            DefaultValue = (T)defaultValue;
    }

    /// <summary>
    /// The index of the element among all the owner's inputs.
    /// </summary>
    internal int GetLinearIndex(int index)
    {
        int linear = Owner!.FixedInputCount;
        for (int i = 0; i < ListIndex; i++)
            linear += Owner.GetInputList(i).Count;
        return linear + index;
    }
}

public abstract class ValueInputListBase<T> : InputListBase<T> where T : unmanaged
{
}

/// <summary>
/// A list of value inputs the node evaluates itself.
/// </summary>
public class ValueInputList<T> : ValueInputListBase<T> where T : unmanaged
{
}

/// <summary>
/// A list of object inputs the node evaluates itself.
/// </summary>
public class ObjectInputList<T> : InputListBase<T>
{
}

/// <summary>
/// A list of value inputs evaluated onto the stack before the node runs.
/// </summary>
public class ValueArgumentList<T> : ValueInputListBase<T> where T : unmanaged
{
}

/// <summary>
/// A list of object inputs evaluated onto the stack before the node runs.
/// </summary>
public class ObjectArgumentList<T> : InputListBase<T>
{
}

/// <summary>
/// A value output of a node that has several, written by the node into its local slot.
/// </summary>
public class ValueOutput<T> : IValueOutput<T> where T : unmanaged
{
    public Node OwnerNode { get; }
    public Type OutputType => typeof(T);
    public DataClass OutputDataClass => DataClass.Value;

    public ValueOutput(Node owner)
    {
        OwnerNode = owner;
    }

    public override string ToString() => $"{OwnerNode}.{OwnerNode.GetOutputName(this.FindLinearOutputIndex())}";
}

/// <summary>
/// An object output of a node that has several, written by the node into its local slot.
/// </summary>
public class ObjectOutput<T> : IObjectOutput<T>
{
    public Node OwnerNode { get; }
    public Type OutputType => typeof(T);
    public DataClass OutputDataClass => DataClass.Object;

    public ObjectOutput(Node owner)
    {
        OwnerNode = owner;
    }

    public override string ToString() => $"{OwnerNode}.{OwnerNode.GetOutputName(this.FindLinearOutputIndex())}";
}

/// <summary>
/// A reference to another node.
/// </summary>
public struct Reference<T> : IReferenceSlot
{
    public T Target { get; set; }

    object? IReferenceSlot.Target { get => Target; set => Target = (T)value!; }
}

/// <summary>
/// Something that holds a value that nodes can read and write.
/// </summary>
public interface IVariable<C, T> where C : ExecutionContext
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

    public T Read(ExecutionContext context) => ExecutionRuntimeOf(context).ValueStores.Read<T>(offset);

    public void Write(T value, ExecutionContext context)
    {
        ExecutionRuntimeOf(context).ValueStores.Write(offset, value);
        context.MarkEvaluationDirty();
    }

    /// <summary>
    /// The stored value in place, for reading and writing it.
    /// </summary>
    public ref T Access(ExecutionContext context) => ref ExecutionRuntimeOf(context).ValueStores.Access<T>(offset);

    public void Clear(ExecutionContext context) => Write(default, context);

    internal static IExecutionRuntime ExecutionRuntimeOf(ExecutionContext context) =>
        context.CurrentFrame?.Runtime ?? throw new InvalidOperationException("Stores can only be used while a runtime runs on the context");
}

/// <summary>
/// An object a node keeps between executions, in its runtime's store area.
/// </summary>
public struct ObjectStore<T> : IStore<T>
{
    internal int offset;

    public T Read(ExecutionContext context) => ValueStore<int>.ExecutionRuntimeOf(context).ObjectStores.Read<T>(offset);

    public void Write(T value, ExecutionContext context)
    {
        ValueStore<int>.ExecutionRuntimeOf(context).ObjectStores.Write(offset, value);
        context.MarkEvaluationDirty();
    }

    public void Clear(ExecutionContext context) => Write(default!, context);
}

public static class StoreHelpers
{
    public static void Clear<T>(IStore<T> store, ExecutionContext context) => store.Clear(context);
}
