/*
 * Implements every node's inputs, outputs, impulses, operations and references by reflecting over
 * the fields that NodeMetadata describes for the node's type. Initialize attaches the node to a
 * runtime, calls Bind to create any list, output, operation and global-reference objects the
 * constructor left null, and then resets each fixed input slot. Accessors take a linear index and
 * split it into a fixed element or a list element by walking the lists and subtracting their
 * counts. Fixed inputs, impulses and references are struct fields, so each setter boxes the field,
 * changes the box, writes it back, and then calls Runtime.StructureChanged. List and output
 * accessors call Bind first, so they also work before Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ProtoFlux.Core;

/// <summary>
/// A node of a graph: inputs fed by outputs of other nodes, outputs, impulses that trigger
/// operations, operations that impulses target, and references to other nodes.
/// </summary>
/// <remarks>
/// Inputs, outputs and impulses are addressed by a linear index: the fixed ones first, then every
/// element of each dynamic list in list order.
/// </remarks>
public interface INode
{
    NodeRuntime Runtime { get; }
    int IndexInGroup { get; }
    NodeMetadata Metadata { get; }
    string? Overload { get; }
    bool IsPassthrough { get; }

    void Initialize(NodeRuntime runtime, int allocationIndex);
    void Dispose();

    int InputCount { get; }
    int FixedInputCount { get; }
    int DynamicInputCount { get; }
    IOutput? GetInputSource(int index);
    void SetInputSource(int index, IOutput? source);
    /// <summary>
    /// Unlike the int overload, this can address a list element that does not exist yet: any
    /// negative element index appends, and a larger index pads the list first.
    /// </summary>
    void SetInputSource(ElementRef input, IOutput? source);
    string GetInputName(int index);
    Type GetInputType(int index);
    DataClass GetInputTypeClass(int index);
    bool IsInputConditional(int index);
    object? GetInputDefaultValue(int index);
    CrossRuntimeInputAttribute? GetInputCrossRuntime(int index);
    IInputList GetInputList(int index);
    string GetInputListName(int index);
    Type? GetInputListTypeConstraint(int index);
    bool ListensToChanges { get; }
    bool IsInputListeningToChanges(int index);

    int OutputCount { get; }
    int FixedOutputCount { get; }
    int DynamicOutputCount { get; }
    IOutput GetOutput(int index);
    Type GetOutputType(int index);
    DataClass GetOutputTypeClass(int index);
    string? GetOutputName(int index);
    IOutputList GetOutputList(int index);
    string GetOutputListName(int index);
    OutputChangeSource GetOutputChangeType(int index);
    /// <summary>
    /// Copies only the number of list elements, and for mixed lists which of them are async. No
    /// connections or targets are copied.
    /// </summary>
    void CopyDynamicOutputLayout(INode from);
    void CopyDynamicOperationLayout(INode from);

    int ImpulseCount { get; }
    int FixedImpulseCount { get; }
    int DynamicImpulseCount { get; }
    IOperation? GetImpulseTarget(int index);
    void SetImpulseTarget(int index, IOperation? target);
    ImpulseType GetImpulseType(int index);
    string GetImpulseName(int index);
    IImpulseList GetImpulseList(int index);
    string GetImpulseListName(int index);

    int FixedOperationCount { get; }
    int DynamicOperationCount { get; }
    IOperation GetOperation(int index);
    IOperationList GetOperationList(int index);
    /// <summary>
    /// The operation index is linear over the fixed operations and then all list elements, unlike
    /// GetOperation, which takes a fixed index only.
    /// </summary>
    bool CanOperationContinueTo(int operationIndex, string impulseName);
    bool CanOperationListContinueTo(int listIndex, string impulseName);

    int FixedReferenceCount { get; }
    INode? GetReferenceTarget(int index);
    string GetReferenceName(int index);
    bool TrySetReferenceTarget(int index, INode? target);
    void SetReferenceTarget(int index, INode? target);
}

/// <summary>
/// Base of every node. The node's elements are its fields, found through <see cref="Metadata"/>;
/// the struct fields (inputs, impulses, references) are read and written by reflection.
/// </summary>
public abstract class Node : INode
{
    /// <summary>
    /// Looked up once per instance from NodeMetadataHelper, keyed by the runtime type, and reused
    /// for every accessor.
    /// </summary>
    private NodeMetadata? metadata;
    /// <summary>
    /// Also acts as the "already bound" flag. Bind assigns it last, so until Bind has finished, the
    /// next call runs Bind again.
    /// </summary>
    private IInputList[]? inputLists;
    /// <summary>
    /// An entry is the node itself when the metadata output has no field, as for a function node
    /// whose value is the node.
    /// </summary>
    private IOutput[]? fixedOutputs;
    private IOutputList[]? outputLists;
    private IImpulseList[]? impulseLists;
    private IOperation[]? fixedOperations;
    private IOperationList[]? operationLists;

    /// <summary>
    /// The runtime the node belongs to; null until it is added to one.
    /// </summary>
    public NodeRuntime Runtime { get; private set; } = null!;

    /// <summary>
    /// The order in which the node was allocated in its group.
    /// </summary>
    public int IndexInGroup { get; private set; } = -1;

    /// <summary>
    /// Dereferences Runtime, which stays null until Initialize, so this fails on a node that was
    /// never added to a runtime.
    /// </summary>
    public NodeGroup Group => Runtime.Group;

    public NodeMetadata Metadata => metadata ??= NodeMetadataHelper.GetMetadata(GetType());

    public string? Overload => Metadata.Overload;

    public virtual bool IsPassthrough => Metadata.IsPassthrough;

    /// <summary>
    /// The order matters: Runtime and IndexInGroup are set before Bind, slots are reset after it,
    /// and the runtime is told last so it sees a fully prepared node.
    /// </summary>
    public void Initialize(NodeRuntime runtime, int allocationIndex)
    {
        Runtime = runtime;
        IndexInGroup = allocationIndex;
        Bind();
        foreach (var input in Metadata.FixedInputs)
        {
            // GetValue returns a boxed copy of the struct field. The interface setters below
            // change that box, and the change only reaches the node through the SetValue at the
            // end of the loop body.
            var slot = (IInputSlot)input.Field!.GetValue(this)!;
            slot.Index = input.Index;
            slot.Source = null;
            // The default is applied only when metadata defines one and the slot type accepts it.
            // ValueInput and ObjectInput do; the argument structs do not implement
            // IDefaultValueSlot.
            if (input.DefaultValue != null && slot is IDefaultValueSlot withDefault)
                withDefault.DefaultValue = input.DefaultValue;
            input.Field.SetValue(this, slot);
        }
        runtime.StructureChanged();
    }

    /// <summary>
    /// Creates the list, output and operation instances the node's constructor left unset, and
    /// remembers them.
    /// </summary>
    private void Bind()
    {
        if (inputLists != null)
            return;
        var m = Metadata;
        // Keeps any instance the constructor already assigned. Otherwise it constructs the field's
        // declared type with the given arguments: outputs get the node, operations and global
        // references get the node and their index, and input and impulse lists get nothing.
        object GetOrCreate(FieldInfo field, params object[] args)
        {
            var value = field.GetValue(this);
            if (value == null)
            {
                value = Activator.CreateInstance(field.FieldType, args)!;
                field.SetValue(this, value);
            }
            return value;
        }
        var lists = m.DynamicInputs.Select(l => (IInputList)GetOrCreate(l.Field!)).ToArray();
        for (int i = 0; i < lists.Length; i++)
        {
            // The list index passed here is the list's position in DynamicInputs.
            // InputListBase.GetLinearIndex relies on it to sum the counts of the earlier lists.
            if (lists[i] is IOwnedInputList owned)
                owned.Bind(this, i, m.DynamicInputs[i].DefaultValue);
        }
        fixedOutputs = m.FixedOutputs.Select(o => o.Field == null ? (IOutput)this : (IOutput)GetOrCreate(o.Field, this)).ToArray();
        outputLists = m.DynamicOutputs.Select(o => (IOutputList)GetOrCreate(o.Field!, this)).ToArray();
        impulseLists = m.DynamicImpulses.Select(l => (IImpulseList)GetOrCreate(l.Field!)).ToArray();
        // An IsSelf operation is the node itself, as with ImpulseExport, whose OwnerNode is this.
        fixedOperations = m.FixedOperations.Select(o => o.IsSelf ? (IOperation)this : (IOperation)GetOrCreate(o.Field!, this, o.Index)).ToArray();
        operationLists = m.DynamicOperations.Select(o => (IOperationList)GetOrCreate(o.Field!, this, o.Index)).ToArray();
        // Global references are created only so their fields are non-null; unlike the other
        // elements, they are not kept in an array.
        foreach (var global in m.FixedGlobalRefs)
            GetOrCreate(global.Field!, this, global.Index);
        foreach (var global in m.DynamicGlobalRefs)
            GetOrCreate(global.Field!, this, global.Index);
        inputLists = lists;
    }

    public virtual void Dispose()
    {
        // Null-conditional because a node can be disposed without ever having been initialized.
        Runtime?.StructureChanged();
    }

    /// <summary>
    /// Example: a node with metadata name "Add" at allocation index 3 prints "Add [3]". Without a
    /// name, the type's readable name is used.
    /// </summary>
    public override string ToString() => $"{Metadata.Name ?? ReflectionHelper.GetNiceTypeName(GetType())} [{IndexInGroup}]";

    // Inputs

    public int FixedInputCount => Metadata.FixedInputs.Count;

    public int DynamicInputCount => Metadata.DynamicInputs.Count;

    /// <summary>
    /// Sums the fixed inputs and every list's current length. Example: 2 fixed inputs plus lists of
    /// 3 and 1 elements gives 6.
    /// </summary>
    public int InputCount
    {
        get
        {
            int count = FixedInputCount;
            for (int i = 0; i < DynamicInputCount; i++)
                count += GetInputList(i).Count;
            return count;
        }
    }

    public IInputList GetInputList(int index)
    {
        Bind();
        return inputLists![index];
    }

    public string GetInputListName(int index) => Metadata.DynamicInputs[index].Name!;

    public Type? GetInputListTypeConstraint(int index) => Metadata.DynamicInputs[index].TypeConstraint;

    /// <summary>
    /// Turns a linear index past the fixed inputs into an index within one of the input lists.
    /// </summary>
    protected IInputList GetDynamicInputList(ref int index, out int listIndex)
    {
        // Callers pass only indices at or past the fixed inputs. Example: 2 fixed inputs and lists
        // of 3 and 1, index 5 → 3; list 0 has 3, so 3−3 = 0; list 1 has 1, so it returns list 1
        // with index 0. An index past every list throws.
        index -= FixedInputCount;
        for (listIndex = 0; listIndex < DynamicInputCount; listIndex++)
        {
            var list = GetInputList(listIndex);
            if (index < list.Count)
                return list;
            index -= list.Count;
        }
        throw new ArgumentOutOfRangeException(nameof(index));
    }

    /// <summary>
    /// Every element of a list shares its list's metadata, so name, data class, conditionality and
    /// defaults are per list.
    /// </summary>
    private InputMetadataBase GetInputMetadata(int index)
    {
        if (index < FixedInputCount)
            return Metadata.FixedInputs[index];
        GetDynamicInputList(ref index, out int listIndex);
        return Metadata.DynamicInputs[listIndex];
    }

    public IOutput? GetInputSource(int index)
    {
        if (index < FixedInputCount)
            return ((IInputSlot)Metadata.FixedInputs[index].Field!.GetValue(this)!).Source;
        return GetDynamicInputList(ref index, out _).GetInputSource(index);
    }

    /// <summary>
    /// The fixed branch needs the same copy, change and write-back as Initialize, because the slot
    /// is a struct.
    /// </summary>
    public void SetInputSource(int index, IOutput? source)
    {
        if (index < FixedInputCount)
        {
            var field = Metadata.FixedInputs[index].Field!;
            var slot = (IInputSlot)field.GetValue(this)!;
            slot.Source = source;
            field.SetValue(this, slot);
        }
        else
            GetDynamicInputList(ref index, out _).SetInputSource(index, source);
        Runtime?.StructureChanged();
    }

    /// <summary>
    /// Sets a fixed input, or an element of an input list; an element index of -1 appends.
    /// </summary>
    public void SetInputSource(ElementRef input, IOutput? source)
    {
        if (!input.IsDynamic)
        {
            SetInputSource(input.index, source);
            return;
        }
        var list = GetInputList(input.listIndex!.Value);
        // Any negative element index appends, not just -1.
        if (input.index < 0)
            list.AddInput(source);
        else
        {
            // Pads with unconnected elements. Example: a list of 1 and index 3 adds three null
            // sources (indices 1 to 3), then sets index 3.
            while (list.Count <= input.index)
                list.AddInput(null);
            list.SetInputSource(input.index, source);
        }
        Runtime?.StructureChanged();
    }

    public string GetInputName(int index) => GetInputMetadata(index).Name!;

    /// <summary>
    /// List elements report the list's element type T whatever is connected.
    /// </summary>
    public Type GetInputType(int index)
    {
        if (index < FixedInputCount)
            return Metadata.FixedInputs[index].InputType;
        return GetDynamicInputList(ref index, out _).GetInputType(index);
    }

    public DataClass GetInputTypeClass(int index) => GetInputMetadata(index).DataClass;

    public bool IsInputConditional(int index) => GetInputMetadata(index).IsConditional;

    /// <summary>
    /// Falls back to a zeroed instance for value types (0 for int, false for bool) and to null for
    /// reference types.
    /// </summary>
    public object? GetInputDefaultValue(int index)
    {
        var metadata = GetInputMetadata(index);
        if (metadata.DefaultValue != null)
            return metadata.DefaultValue;
        var type = GetInputType(index);
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    public CrossRuntimeInputAttribute? GetInputCrossRuntime(int index) => GetInputMetadata(index).CrossRuntime;

    public bool ListensToChanges => Metadata.ListensToChanges;

    /// <summary>
    /// An input listens unless the node has a bool property "{InputName}ListensToChanges" that is false.
    /// </summary>
    public bool IsInputListeningToChanges(int index)
    {
        // A null property means no such switch was found, so the input listens.
        var property = GetInputMetadata(index).ListensToChangesProperty;
        return property == null || (bool)property.GetValue(this)!;
    }

    // Outputs

    public int FixedOutputCount => Metadata.FixedOutputs.Count;

    public int DynamicOutputCount => Metadata.DynamicOutputs.Count;

    /// <summary>
    /// Virtual so derived nodes can report outputs that the metadata-driven count would miss.
    /// </summary>
    public virtual int OutputCount
    {
        get
        {
            int count = FixedOutputCount;
            for (int i = 0; i < DynamicOutputCount; i++)
                count += GetOutputList(i).Count;
            return count;
        }
    }

    public IOutputList GetOutputList(int index)
    {
        Bind();
        return outputLists![index];
    }

    public string GetOutputListName(int index) => Metadata.DynamicOutputs[index].Name!;

    protected IOutputList GetDynamicOutputList(ref int index, out int listIndex)
    {
        index -= FixedOutputCount;
        for (listIndex = 0; listIndex < DynamicOutputCount; listIndex++)
        {
            var list = GetOutputList(listIndex);
            if (index < list.Count)
                return list;
            index -= list.Count;
        }
        throw new ArgumentOutOfRangeException(nameof(index));
    }

    public virtual IOutput GetOutput(int index)
    {
        Bind();
        if (index < FixedOutputCount)
            return fixedOutputs![index];
        return GetDynamicOutputList(ref index, out _).GetOutput(index);
    }

    public virtual Type GetOutputType(int index)
    {
        if (index < FixedOutputCount)
            return Metadata.FixedOutputs[index].OutputType;
        return GetDynamicOutputList(ref index, out _).GetOutputType(index);
    }

    /// <summary>
    /// Elements of an output list take the data class declared for the whole list.
    /// </summary>
    public virtual DataClass GetOutputTypeClass(int index)
    {
        if (index < FixedOutputCount)
            return Metadata.FixedOutputs[index].DataClass;
        GetDynamicOutputList(ref index, out int listIndex);
        return Metadata.DynamicOutputs[listIndex].DataClass;
    }

    /// <summary>
    /// The output's field name; null for the output of a function node, which is the node itself.
    /// </summary>
    public string? GetOutputName(int index)
    {
        if (index < FixedOutputCount)
            return Metadata.FixedOutputs[index].Name;
        GetDynamicOutputList(ref index, out int listIndex);
        return Metadata.DynamicOutputs[listIndex].Name;
    }

    /// <summary>
    /// Fixed outputs carry their own change source; every list element falls back to the node-wide
    /// ChangeSource.
    /// </summary>
    public OutputChangeSource GetOutputChangeType(int index) =>
        index < FixedOutputCount ? Metadata.FixedOutputs[index].ChangeSource : Metadata.ChangeSource;

    /// <summary>
    /// No node declares an output list, so there is no output layout to copy.
    /// </summary>
    public void CopyDynamicOutputLayout(INode from)
    {
    }

    /// <summary>
    /// Gives this node's operation lists as many elements as the same-named lists of the other node.
    /// </summary>
    public void CopyDynamicOperationLayout(INode from)
    {
        // Lists are matched by name rather than position, and a list the other node lacks is left
        // as it is.
        for (int i = 0; i < DynamicOperationCount; i++)
        {
            var name = Metadata.DynamicOperations[i].Name;
            var source = from.Metadata.GetOperationListByName(name!);
            if (source == null)
                continue;
            var sourceList = from.GetOperationList(source.Index);
            // Each matched list is cleared and refilled with new element objects. A list of any
            // other type is not changed.
            switch (GetOperationList(i))
            {
                case SyncOperationList list:
                    list.Clear();
                    for (int j = 0; j < sourceList.Count; j++)
                        list.AddOperation();
                    break;
                case AsyncOperationList list:
                    list.Clear();
                    for (int j = 0; j < sourceList.Count; j++)
                        list.AddOperation();
                    break;
                case MixedOperationList list:
                    list.Clear();
                    for (int j = 0; j < sourceList.Count; j++)
                        list.AddOperation(sourceList.GetOperation(j) is IAsyncOperation);
                    break;
            }
        }
    }

    // Impulses

    public int FixedImpulseCount => Metadata.FixedImpulses.Count;

    public int DynamicImpulseCount => Metadata.DynamicImpulses.Count;

    public int ImpulseCount
    {
        get
        {
            int count = FixedImpulseCount;
            for (int i = 0; i < DynamicImpulseCount; i++)
                count += GetImpulseList(i).Count;
            return count;
        }
    }

    public IImpulseList GetImpulseList(int index)
    {
        Bind();
        return impulseLists![index];
    }

    public string GetImpulseListName(int index) => Metadata.DynamicImpulses[index].Name!;

    private IImpulseList GetDynamicImpulseList(ref int index, out int listIndex)
    {
        index -= FixedImpulseCount;
        for (listIndex = 0; listIndex < DynamicImpulseCount; listIndex++)
        {
            var list = GetImpulseList(listIndex);
            if (index < list.Count)
                return list;
            index -= list.Count;
        }
        throw new ArgumentOutOfRangeException(nameof(index));
    }

    public IOperation? GetImpulseTarget(int index)
    {
        if (index < FixedImpulseCount)
            return ((IImpulse)Metadata.FixedImpulses[index].Field!.GetValue(this)!).Target;
        return GetDynamicImpulseList(ref index, out _).GetImpulseTarget(index);
    }

    public void SetImpulseTarget(int index, IOperation? target)
    {
        if (index < FixedImpulseCount)
        {
            var field = Metadata.FixedImpulses[index].Field!;
            // For Call and SyncResumption fields, the struct's setter casts to ISyncOperation, so
            // an async target throws InvalidCastException before anything is written back.
            var impulse = (IImpulse)field.GetValue(this)!;
            impulse.Target = target;
            field.SetValue(this, impulse);
        }
        else
            GetDynamicImpulseList(ref index, out _).SetImpulseTarget(index, target);
        Runtime?.StructureChanged();
    }

    public ImpulseType GetImpulseType(int index)
    {
        if (index < FixedImpulseCount)
            return Metadata.FixedImpulses[index].ImpulseType;
        return GetDynamicImpulseList(ref index, out _).GetImpulseType(index);
    }

    /// <summary>
    /// The impulse's field name; for an element of an impulse list, the list's name.
    /// </summary>
    public string GetImpulseName(int index)
    {
        // All elements of an impulse list share the list's name, so names are not unique per
        // linear index.
        if (index < FixedImpulseCount)
            return Metadata.FixedImpulses[index].Name!;
        GetDynamicImpulseList(ref index, out int listIndex);
        return GetImpulseListName(listIndex);
    }

    // Operations

    public int FixedOperationCount => Metadata.FixedOperations.Count;

    public int DynamicOperationCount => Metadata.DynamicOperations.Count;

    /// <summary>
    /// Indexes the fixed operations only; list elements are reached through GetOperationList.
    /// </summary>
    public IOperation GetOperation(int index)
    {
        Bind();
        return fixedOperations![index];
    }

    public IOperationList GetOperationList(int index)
    {
        Bind();
        return operationLists![index];
    }

    /// <summary>
    /// Whether the operation at this linear index (fixed operations, then list elements) may
    /// continue to the named impulse, as its <see cref="PossibleContinuationsAttribute"/> allows.
    /// </summary>
    public bool CanOperationContinueTo(int operationIndex, string impulseName)
    {
        // A null PossibleContinuations means the operation is unrestricted. A linear index past
        // all lists also yields true.
        if (operationIndex < FixedOperationCount)
            return Metadata.FixedOperations[operationIndex].PossibleContinuations?.Contains(impulseName) ?? true;
        operationIndex -= FixedOperationCount;
        for (int i = 0; i < DynamicOperationCount; i++)
        {
            int count = GetOperationList(i).Count;
            if (operationIndex < count)
                return CanOperationListContinueTo(i, impulseName);
            operationIndex -= count;
        }
        return true;
    }

    public bool CanOperationListContinueTo(int listIndex, string impulseName) =>
        Metadata.DynamicOperations[listIndex].PossibleContinuations?.Contains(impulseName) ?? true;

    // References

    public int FixedReferenceCount => Metadata.FixedReferences.Count;

    /// <summary>
    /// The slot is a boxed copy, but reading it needs no write-back.
    /// </summary>
    public INode? GetReferenceTarget(int index) =>
        (INode?)((IReferenceSlot)Metadata.FixedReferences[index].Field!.GetValue(this)!).Target;

    public string GetReferenceName(int index) => Metadata.FixedReferences[index].Name!;

    /// <summary>
    /// Sets the reference when the node has the referenced type; returns false otherwise.
    /// </summary>
    public bool TrySetReferenceTarget(int index, INode? target)
    {
        var metadata = Metadata.FixedReferences[index];
        // A null target is always accepted and clears the reference; a non-null one must be an
        // instance of the declared reference type.
        if (target != null && !metadata.ReferenceType.IsInstanceOfType(target))
            return false;
        var slot = (IReferenceSlot)metadata.Field!.GetValue(this)!;
        slot.Target = target;
        metadata.Field.SetValue(this, slot);
        Runtime?.StructureChanged();
        return true;
    }

    public void SetReferenceTarget(int index, INode? target)
    {
        // Throws ArgumentException naming the expected type when the target's type does not match.
        if (!TrySetReferenceTarget(index, target))
            throw new ArgumentException($"{target} is not a {Metadata.FixedReferences[index].ReferenceType}", nameof(target));
    }
}

/// <summary>
/// An input field that also carries the value used when nothing is connected.
/// </summary>
internal interface IDefaultValueSlot
{
    /// <summary>
    /// Set-only and typed as object so Initialize can pass metadata defaults without knowing T; the
    /// struct casts the value to T.
    /// </summary>
    object? DefaultValue { set; }
}

/// <summary>
/// An input list that knows its node, its index among the node's input lists and its default.
/// </summary>
internal interface IOwnedInputList
{
    /// <summary>
    /// Called from Bind with the list's position among the node's input lists and the list's
    /// metadata default. A null default leaves the list's DefaultValue as default(T).
    /// </summary>
    void Bind(Node owner, int listIndex, object? defaultValue);
}

/// <summary>
/// A reference field of a node.
/// </summary>
internal interface IReferenceSlot
{
    /// <summary>
    /// Typed as object so Node can read and write any Reference&lt;T&gt; by reflection; the setter
    /// casts to T.
    /// </summary>
    object? Target { get; set; }
}
