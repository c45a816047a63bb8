// Plain stand-in for the engine that hosts the graphs, written for this project from the nodes that call it; not the engine's code.
using System;

namespace FrooxEngine;

/// <summary>
/// Where a component is listed in the engine's component browser; "Hidden" keeps it out.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class CategoryAttribute : Attribute
{
    public CategoryAttribute(params string[] paths)
    {
        Paths = paths;
    }

    public string[] Paths { get; }
}

/// <summary>
/// The engine's spelling of the default value of a node input or global reference; the node runtime
/// reads it as the core's <see cref="global::ProtoFlux.Core.DefaultValueAttribute"/>.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DefaultValueAttribute : global::ProtoFlux.Core.DefaultValueAttribute
{
    public DefaultValueAttribute(object value) : base(value)
    {
    }
}
