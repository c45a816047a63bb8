using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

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
public struct ValueArgument<T> : IInputSlot, IReadable<T> where T : unmanaged
{
    public IOutput? Source { get; set; }
    public int Index { get; set; }

    T IReadable<T>.ReadValue(ExecutionContext context) => this.ReadValue(context);
}

/// <summary>
/// Something a node reads a value from while it is evaluated.
/// </summary>
public interface IReadable<T> where T : unmanaged
{
    T ReadValue(ExecutionContext context);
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
