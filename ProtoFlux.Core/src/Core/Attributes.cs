using System;

namespace ProtoFlux.Core;

/// <summary>
/// The category a node is listed under.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class NodeCategoryAttribute : Attribute
{
    public string Category { get; }

    public NodeCategoryAttribute(string category)
    {
        Category = category;
    }
}

/// <summary>
/// The name a node is shown with; inline nodes are drawn compactly, hidden nodes are not listed.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class NodeNameAttribute : Attribute
{
    public string Name { get; }
    public bool Inline { get; }
    public bool Hidden { get; }
    public string? Icon { get; }

    public NodeNameAttribute(string nodeName, bool inline = false, bool hidden = false, string? icon = null)
    {
        Name = nodeName;
        Inline = inline;
        Hidden = hidden;
        Icon = icon;
    }
}

/// <summary>
/// Marks a node that converts a value of one type to another, so that connections between the two
/// types can insert it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class ValueCastAttribute : Attribute
{
    public Type From { get; }
    public Type To { get; }

    public ValueCastAttribute(Type from, Type to)
    {
        From = from;
        To = to;
    }
}

/// <summary>
/// Lists the impulses an operation can continue to; the others are never reached from it.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class PossibleContinuationsAttribute : Attribute
{
    public string[] ContinuationNames { get; }

    public PossibleContinuationsAttribute(params string[] continuationNames)
    {
        ContinuationNames = continuationNames;
    }
}

/// <summary>
/// Put on a static property: its value is the default of the named input or input list.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DefaultValueForAttribute : Attribute
{
    public string InputName { get; }

    public DefaultValueForAttribute(string inputName)
    {
        InputName = inputName;
    }
}

/// <summary>
/// Put on an input that may be connected to outputs of another runtime.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public abstract class CrossRuntimeInputAttribute : Attribute
{
    public abstract bool IsValidTargetRuntime(NodeRuntime runtime);
}
