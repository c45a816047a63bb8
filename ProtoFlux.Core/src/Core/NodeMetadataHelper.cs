/*
 * Builds and caches a description of each node type by reflecting over its attributes, implemented
 * interfaces, instance fields and static properties. GetMetadata is the entry point: it looks the
 * type up in a shared concurrent cache and calls Build on a miss. Build sets the node-level flags
 * and adds the node itself as an output or operation where it implements those interfaces. It then
 * hands each instance field to AddField, which files it into one list, with FillInput completing
 * inputs. Last, static default properties are applied, so they override field attribute defaults.
 * The element classes are plain holders whose setters are internal, so only this assembly fills
 * them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>
/// The shape of a node type: its inputs, outputs, impulses, operations, references and globals,
/// found from the type's instance fields in declaration order.
/// </summary>
public class NodeMetadata
{
    public Type NodeType { get; }
    public string? Name { get; internal set; }
    public string? Category { get; internal set; }
    public string? Overload { get; internal set; }
    public bool IsPassthrough { get; internal set; }
    public bool ListensToChanges { get; internal set; }
    /// <summary>
    /// Build sets this to Continuous when the type has ContinuouslyChangingAttribute, otherwise to
    /// Individual when it has ChangeSourceAttribute. Continuous wins when both are present. Outputs
    /// without an attribute of their own copy this value.
    /// </summary>
    public OutputChangeSource ChangeSource { get; internal set; } = OutputChangeSource.Passthrough;

    /// <summary>
    /// In every list an element's Index equals its position, because each element's Index is read
    /// from Count just before it is added.
    /// </summary>
    public List<InputMetadata> FixedInputs { get; } = new();
    public List<InputListMetadata> DynamicInputs { get; } = new();
    public List<OutputMetadata> FixedOutputs { get; } = new();
    public List<OutputListMetadata> DynamicOutputs { get; } = new();
    public List<ImpulseMetadata> FixedImpulses { get; } = new();
    public List<ImpulseListMetadata> DynamicImpulses { get; } = new();
    public List<OperationMetadata> FixedOperations { get; } = new();
    public List<OperationListMetadata> DynamicOperations { get; } = new();
    public List<ReferenceMetadata> FixedReferences { get; } = new();
    public List<GlobalRefMetadata> FixedGlobalRefs { get; } = new();
    public List<GlobalRefListMetadata> DynamicGlobalRefs { get; } = new();

    public int FixedInputCount => FixedInputs.Count;
    public int DynamicInputCount => DynamicInputs.Count;

    public NodeMetadata(Type nodeType)
    {
        NodeType = nodeType;
    }

    /// <summary>
    /// Find returns the first match in list order, or null. GetOutputByName and GetOperationByName
    /// accept null, and null matches the node's own output or operation, since those are added with
    /// no Name.
    /// </summary>
    public InputMetadata? GetInputByName(string name) => FixedInputs.Find(i => i.Name == name);
    public InputListMetadata? GetInputListByName(string name) => DynamicInputs.Find(i => i.Name == name);
    public OutputMetadata? GetOutputByName(string? name) => FixedOutputs.Find(o => o.Name == name);
    public OutputListMetadata? GetOutputListByName(string name) => DynamicOutputs.Find(o => o.Name == name);
    public ImpulseMetadata? GetImpulseByName(string name) => FixedImpulses.Find(i => i.Name == name);
    public ImpulseListMetadata? GetImpulseListByName(string name) => DynamicImpulses.Find(i => i.Name == name);
    public OperationMetadata? GetOperationByName(string? name) => FixedOperations.Find(o => o.Name == name);
    public OperationListMetadata? GetOperationListByName(string name) => DynamicOperations.Find(o => o.Name == name);
    public ReferenceMetadata? GetReferenceByName(string name) => FixedReferences.Find(r => r.Name == name);

    /// <summary>
    /// Only the fixed lists are counted; dynamic lists, references and globals are left out of the
    /// text.
    /// </summary>
    public override string ToString() => $"{ReflectionHelper.GetNiceTypeName(NodeType)} ({FixedInputs.Count} inputs, {FixedOutputs.Count} outputs, {FixedImpulses.Count} impulses, {FixedOperations.Count} operations)";
}

/// <summary>
/// A named element of a node, backed by a field of the node type (null for the node itself).
/// </summary>
public abstract class ElementMetadata
{
    /// <summary>
    /// Counts within one kind only: a node whose fields are input A, output X and input B gets A=0,
    /// X=0, B=1.
    /// </summary>
    public int Index { get; internal set; }
    public string? Name { get; internal set; }
    /// <summary>
    /// Null for the output or operation that stands for the node itself.
    /// </summary>
    public FieldInfo? Field { get; internal set; }
}

public abstract class InputMetadataBase : ElementMetadata
{
    public CrossRuntimeInputAttribute? CrossRuntime { get; internal set; }
    public DataClass DataClass { get; internal set; }
    /// <summary>
    /// Conditional inputs are evaluated by the node itself on demand; the others are evaluated
    /// onto the stack before the node runs.
    /// </summary>
    public bool IsConditional { get; internal set; }
    /// <summary>
    /// Set from the field's DefaultValueAttribute after conversion to the input type, then possibly
    /// replaced by a static default property when Build runs.
    /// </summary>
    public object? DefaultValue { get; internal set; }
    /// <summary>
    /// An optional bool property named "{Name}ListensToChanges" on the node.
    /// </summary>
    public PropertyInfo? ListensToChangesProperty { get; internal set; }
}

public class InputMetadata : InputMetadataBase
{
    /// <summary>
    /// The first generic argument of the field type, e.g. float for a ValueInput&lt;float&gt;
    /// field.
    /// </summary>
    public Type InputType { get; internal set; } = null!;
}

public class InputListMetadata : InputMetadataBase
{
    public Type? TypeConstraint { get; internal set; }
}

public abstract class OutputMetadataBase : ElementMetadata
{
    public DataClass DataClass { get; internal set; }
}

public class OutputMetadata : OutputMetadataBase
{
    public Type OutputType { get; internal set; } = null!;
    /// <summary>
    /// The field's own attribute decides first; otherwise the node-level ChangeSource is copied.
    /// </summary>
    public OutputChangeSource ChangeSource { get; internal set; }
}

public class OutputListMetadata : OutputMetadataBase
{
    /// <summary>
    /// Null when the list field type is not generic, in which case DataClass is Object.
    /// </summary>
    public Type? TypeConstraint { get; internal set; }
}

public class ImpulseMetadata : ElementMetadata
{
    /// <summary>
    /// Read from a default-constructed instance of the impulse struct, so it must not depend on any
    /// state set after construction.
    /// </summary>
    public ImpulseType ImpulseType { get; internal set; }
}

public class ImpulseListMetadata : ElementMetadata
{
}

public class OperationMetadata : ElementMetadata
{
    /// <summary>
    /// The node is its own operation (action nodes).
    /// </summary>
    public bool IsSelf { get; internal set; }
    /// <summary>
    /// For the node's own operation this is whether the type implements IAsyncOperation; for a
    /// field it is whether the field is an AsyncOperation.
    /// </summary>
    public bool IsAsync { get; internal set; }
    /// <summary>
    /// Names of the impulses this operation can continue to; null means any.
    /// </summary>
    public string[]? PossibleContinuations { get; internal set; }
}

public class OperationListMetadata : ElementMetadata
{
    /// <summary>
    /// AsyncOperationList clears SupportsSync, SyncOperationList clears SupportsAsync, and any
    /// other IOperationList keeps both set.
    /// </summary>
    public bool SupportsSync { get; internal set; }
    public bool SupportsAsync { get; internal set; }
    public string[]? PossibleContinuations { get; internal set; }
}

public class ReferenceMetadata : ElementMetadata
{
    public Type ReferenceType { get; internal set; } = null!;
}

public class GlobalRefMetadata : ElementMetadata
{
    public Type ValueType { get; internal set; } = null!;
    /// <summary>
    /// The raw attribute value, not converted to ValueType as input defaults are.
    /// </summary>
    public object? DefaultValue { get; internal set; }
}

public class GlobalRefListMetadata : ElementMetadata
{
    public Type ValueType { get; internal set; } = null!;
}

/// <summary>
/// Reads and caches the metadata of node types.
/// </summary>
public static class NodeMetadataHelper
{
    /// <summary>
    /// GetOrAdd can run Build more than once for a type when first requests race, but only one
    /// result is stored and every caller gets that one. If Build throws, the exception reaches the
    /// caller and nothing is cached.
    /// </summary>
    static readonly ConcurrentDictionary<Type, NodeMetadata> cache = new();

    public static NodeMetadata GetMetadata(Type type) => cache.GetOrAdd(type, Build);

    /// <summary>
    /// False for any non-generic type; works for interfaces and base classes alike.
    /// </summary>
    static bool IsGeneric(Type type, Type definition) => type.IsGenericType && type.GetGenericTypeDefinition() == definition;

    static NodeMetadata Build(Type type)
    {
        // Each of these is null when its attribute is absent. ListensToChanges is true if any
        // closed IExecutionChangeListener<T> is implemented.
        var metadata = new NodeMetadata(type)
        {
            Name = type.GetCustomAttribute<NodeNameAttribute>()?.Name,
            Category = type.GetCustomAttribute<NodeCategoryAttribute>()?.Category,
            Overload = type.GetCustomAttribute<NodeOverloadAttribute>()?.OverloadName,
            IsPassthrough = type.GetCustomAttribute<PassthroughNodeAttribute>() != null,
            ListensToChanges = type.GetInterfaces().Any(i => IsGeneric(i, typeof(IExecutionChangeListener<>))),
        };
        if (type.GetCustomAttribute<ContinuouslyChangingAttribute>() != null)
            metadata.ChangeSource = OutputChangeSource.Continuous;
        else if (type.GetCustomAttribute<ChangeSourceAttribute>() != null)
            metadata.ChangeSource = OutputChangeSource.Individual;

        // A function node is its own single output.
        if (typeof(IOutput).IsAssignableFrom(type))
        {
            // A type implementing IOutput must also implement some IOutput<T>; otherwise First
            // throws.
            var outputInterface = type.GetInterfaces().First(i => IsGeneric(i, typeof(IOutput<>)));
            // Value if the type implements IValueOutput<T> directly or derives from
            // ValueOutputNode<T> anywhere in its base chain.
            bool isValue = type.GetInterfaces().Any(i => IsGeneric(i, typeof(IValueOutput<>)))
                || HasGenericBase(type, typeof(ValueOutputNode<>));
            // Added before any field, so it sits at FixedOutputs[0] and its default Index 0
            // matches; field outputs then start at Index 1.
            metadata.FixedOutputs.Add(new OutputMetadata
            {
                OutputType = outputInterface.GetGenericArguments()[0],
                DataClass = isValue ? DataClass.Value : DataClass.Object,
                ChangeSource = metadata.ChangeSource,
            });
        }
        // An action node is its own first operation.
        if (typeof(IOperation).IsAssignableFrom(type))
            metadata.FixedOperations.Add(new OperationMetadata { IsSelf = true, IsAsync = typeof(IAsyncOperation).IsAssignableFrom(type) });

        // Each field lands in at most one list; fields of unrecognised types are ignored.
        foreach (var field in ReflectionHelper.EnumerateAllInstanceFields(type))
            AddField(metadata, type, field);

        // A static property marked [DefaultValueFor("X")], or named XDefault, gives the default of input X.
        var properties = type.ContainsGenericParameters ? Array.Empty<PropertyInfo>()
            : type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        // Open generic definitions get no properties because their static values cannot be read.
        // FlattenHierarchy also brings in public and protected statics of base classes.
        foreach (var property in properties)
        {
            // The attribute's name wins over the suffix rule; e.g. a property "SpeedDefault"
            // without the attribute targets input "Speed".
            string? inputName = property.GetCustomAttribute<DefaultValueForAttribute>()?.InputName
                ?? (property.Name.EndsWith("Default") ? property.Name[..^"Default".Length] : null);
            // Fixed inputs are searched before input lists; the cast lets ?? join the two result
            // types.
            InputMetadataBase? input = inputName == null ? null : (InputMetadataBase?)metadata.GetInputByName(inputName) ?? metadata.GetInputListByName(inputName);
            // Indexed properties are skipped. The value is stored as returned, without the
            // conversion FillInput applies, and it overrides any attribute default.
            if (input != null && property.GetIndexParameters().Length == 0)
                input.DefaultValue = property.GetValue(null);
        }
        return metadata;
    }

    static bool HasGenericBase(Type type, Type definition)
    {
        // Starts at the type itself, so a closed ValueOutputNode<T> also matches.
        for (Type? t = type; t != null; t = t.BaseType)
            if (IsGeneric(t, definition))
                return true;
        return false;
    }

    static void AddField(NodeMetadata metadata, Type nodeType, FieldInfo field)
    {
        var fieldType = field.FieldType;
        // For the input, list, reference and global branches below, matching a generic definition
        // guarantees the field type is generic, so argument is set there.
        var definition = fieldType.IsGenericType ? fieldType.GetGenericTypeDefinition() : null;
        var argument = fieldType.IsGenericType ? fieldType.GetGenericArguments()[0] : null;

        // Index is taken before the Add, so it equals the new input's position; FillInput supplies
        // Name, Field, CrossRuntime, the listener property and the default.
        void AddInput(DataClass dataClass, bool conditional)
        {
            var input = new InputMetadata
            {
                Index = metadata.FixedInputs.Count,
                InputType = argument!,
                DataClass = dataClass,
                IsConditional = conditional,
            };
            FillInput(input, nodeType, field, argument!);
            metadata.FixedInputs.Add(input);
        }

        void AddInputList(DataClass dataClass, bool conditional)
        {
            var list = new InputListMetadata
            {
                Index = metadata.DynamicInputs.Count,
                TypeConstraint = argument,
                DataClass = dataClass,
                IsConditional = conditional,
            };
            FillInput(list, nodeType, field, argument!);
            metadata.DynamicInputs.Add(list);
        }

        // The first matching branch wins. Input types are conditional and Argument types are
        // evaluated beforehand; e.g. ObjectArgument<string> becomes an Object input with
        // IsConditional false.
        if (definition == typeof(ValueInput<>)) AddInput(DataClass.Value, true);
        else if (definition == typeof(ObjectInput<>)) AddInput(DataClass.Object, true);
        else if (definition == typeof(ValueArgument<>)) AddInput(DataClass.Value, false);
        else if (definition == typeof(ObjectArgument<>)) AddInput(DataClass.Object, false);
        else if (definition == typeof(ValueInputList<>)) AddInputList(DataClass.Value, true);
        else if (definition == typeof(ObjectInputList<>)) AddInputList(DataClass.Object, true);
        else if (definition == typeof(ValueArgumentList<>)) AddInputList(DataClass.Value, false);
        else if (definition == typeof(ObjectArgumentList<>)) AddInputList(DataClass.Object, false);
        else if (typeof(IOutputList).IsAssignableFrom(fieldType))
        {
            // DataClass is Value only when a generic argument exists and
            // ReflectionHelper.IsUnmanaged accepts it.
            metadata.DynamicOutputs.Add(new OutputListMetadata
            {
                Index = metadata.DynamicOutputs.Count,
                Name = field.Name,
                Field = field,
                TypeConstraint = argument,
                DataClass = argument != null && ReflectionHelper.IsUnmanaged(argument) ? DataClass.Value : DataClass.Object,
            });
        }
        else if (typeof(IOutput).IsAssignableFrom(fieldType))
        {
            // A non-generic output field gets OutputType object; DataClass is Value only if the
            // field type implements IValueOutput<T>.
            metadata.FixedOutputs.Add(new OutputMetadata
            {
                Index = metadata.FixedOutputs.Count,
                Name = field.Name,
                Field = field,
                OutputType = argument ?? typeof(object),
                DataClass = fieldType.GetInterfaces().Any(i => IsGeneric(i, typeof(IValueOutput<>))) ? DataClass.Value : DataClass.Object,
                ChangeSource = field.GetCustomAttribute<ContinuouslyChangingAttribute>() != null ? OutputChangeSource.Continuous
                    : field.GetCustomAttribute<ChangeSourceAttribute>() != null ? OutputChangeSource.Individual
                    : metadata.ChangeSource,
            });
        }
        else if (typeof(IImpulseList).IsAssignableFrom(fieldType))
            metadata.DynamicImpulses.Add(new ImpulseListMetadata { Index = metadata.DynamicImpulses.Count, Name = field.Name, Field = field });
        else if (typeof(IImpulse).IsAssignableFrom(fieldType) && fieldType.IsValueType)
        {
            // Only struct impulse types reach here, so CreateInstance can always build a default
            // instance.
            metadata.FixedImpulses.Add(new ImpulseMetadata
            {
                Index = metadata.FixedImpulses.Count,
                Name = field.Name,
                Field = field,
                ImpulseType = ((IImpulse)Activator.CreateInstance(fieldType)!).ImpulseType,
            });
        }
        else if (fieldType == typeof(Operation) || fieldType == typeof(AsyncOperation))
        {
            // Only the exact Operation and AsyncOperation types match; derived types fall through
            // to later branches.
            metadata.FixedOperations.Add(new OperationMetadata
            {
                Index = metadata.FixedOperations.Count,
                Name = field.Name,
                Field = field,
                IsAsync = fieldType == typeof(AsyncOperation),
                PossibleContinuations = field.GetCustomAttribute<PossibleContinuationsAttribute>()?.ContinuationNames,
            });
        }
        else if (typeof(IOperationList).IsAssignableFrom(fieldType))
        {
            // PossibleContinuations stays null without the attribute, which the metadata treats as
            // any continuation.
            metadata.DynamicOperations.Add(new OperationListMetadata
            {
                Index = metadata.DynamicOperations.Count,
                Name = field.Name,
                Field = field,
                SupportsSync = fieldType != typeof(AsyncOperationList),
                SupportsAsync = fieldType != typeof(SyncOperationList),
                PossibleContinuations = field.GetCustomAttribute<PossibleContinuationsAttribute>()?.ContinuationNames,
            });
        }
        else if (definition == typeof(Reference<>))
            metadata.FixedReferences.Add(new ReferenceMetadata { Index = metadata.FixedReferences.Count, Name = field.Name, Field = field, ReferenceType = argument! });
        else if (definition == typeof(GlobalRefList<>))
            metadata.DynamicGlobalRefs.Add(new GlobalRefListMetadata { Index = metadata.DynamicGlobalRefs.Count, Name = field.Name, Field = field, ValueType = argument! });
        else if (definition == typeof(GlobalRef<>))
        {
            metadata.FixedGlobalRefs.Add(new GlobalRefMetadata
            {
                Index = metadata.FixedGlobalRefs.Count,
                Name = field.Name,
                Field = field,
                ValueType = argument!,
                DefaultValue = field.GetCustomAttribute<DefaultValueAttribute>()?.Value,
            });
        }
    }

    /// <summary>
    /// valueType is the field's generic argument and is the target for the attribute default.
    /// </summary>
    static void FillInput(InputMetadataBase input, Type nodeType, FieldInfo field, Type valueType)
    {
        input.Name = field.Name;
        input.Field = field;
        input.CrossRuntime = field.GetCustomAttribute<CrossRuntimeInputAttribute>();
        // The property is kept only if it exists on the node and is typed bool; anything else
        // leaves it null.
        input.ListensToChangesProperty = nodeType.GetProperty(field.Name + "ListensToChanges", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (input.ListensToChangesProperty?.PropertyType != typeof(bool))
            input.ListensToChangesProperty = null;
        var attribute = field.GetCustomAttribute<DefaultValueAttribute>();
        // Skipped when the attribute carries null or the input type is still an open generic
        // parameter, since no target type exists to convert to.
        if (attribute?.Value != null && !valueType.ContainsGenericParameters)
        {
            // Nullable is unwrapped first: for float? with value 1, the target is float and
            // Convert.ChangeType yields 1f. An enum target with 2 goes through Enum.ToObject, and
            // a value already of the target type is kept as is. Invariant culture means a string
            // "1.5" parses with '.' as the decimal point. A failed conversion throws out of
            // GetMetadata.
            var target = Nullable.GetUnderlyingType(valueType) ?? valueType;
            input.DefaultValue = target.IsInstanceOfType(attribute.Value) ? attribute.Value
                : target.IsEnum ? Enum.ToObject(target, attribute.Value)
                : Convert.ChangeType(attribute.Value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
