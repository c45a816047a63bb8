// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Data;

/// <summary>Marks a type as part of the persisted data model. Metadata only.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
public sealed class DataModelTypeAttribute : Attribute
{
}
