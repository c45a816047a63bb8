using System;

namespace ProtoFlux.Core;

/// <summary>
/// A source of data that node inputs can be connected to.
/// </summary>
public interface IOutput
{
    Node OwnerNode { get; }
    Type OutputType { get; }
    DataClass OutputDataClass { get; }
}

/// <summary>
/// An output whose data has the type <typeparamref name="T"/>.
/// </summary>
public interface IOutput<T> : IOutput
{
}

/// <summary>
/// An output of an unmanaged value, kept on the value stack.
/// </summary>
public interface IValueOutput<T> : IOutput<T> where T : unmanaged
{
}

/// <summary>
/// An output of an object, kept on the object stack.
/// </summary>
public interface IObjectOutput<T> : IOutput<T>
{
}

/// <summary>
/// An output that is an element of a node's output list.
/// </summary>
public interface IListOutput : IOutput
{
    IOutputList List { get; }
    int Index { get; }
}

/// <summary>
/// A dynamic list of outputs on a node.
/// </summary>
public interface IOutputList
{
    int Count { get; }
    IOutput GetOutput(int index);
    Type GetOutputType(int index);
}

/// <summary>
/// A dynamic list of inputs on a node; each element holds the output connected to it, or null.
/// </summary>
public interface IInputList
{
    int Count { get; }
    IOutput? GetInputSource(int index);
    void SetInputSource(int index, IOutput? source);
    Type GetInputType(int index);
    void AddInput(IOutput? source);
    void Clear();
}

/// <summary>
/// An input field of a node: the output it is connected to and its index among the node's inputs.
/// </summary>
internal interface IInputSlot
{
    IOutput? Source { get; set; }
    int Index { get; set; }
}

/// <summary>
/// Kind of storage a value flows through: unmanaged values on the value stack, everything else on
/// the object stack.
/// </summary>
public enum DataClass
{
    Value,
    Object
}

/// <summary>
/// How an output produces changes for change tracking.
/// </summary>
public enum OutputChangeSource
{
    /// <summary>The output changes all the time and must be re-evaluated on every propagation.</summary>
    Continuous,
    /// <summary>The output reports its own changes.</summary>
    Individual,
    /// <summary>The output changes only when its inputs change.</summary>
    Passthrough
}

/// <summary>
/// The kind of link a node query walk arrived through.
/// </summary>
public enum SourceElement
{
    NONE,
    Input,
    Output,
    Impulse,
    Action,
    Reference,
    ReferencingNode
}

public delegate void NodeEnumerationAction<T>(T node, NodeEnumerationContext context) where T : INode;
