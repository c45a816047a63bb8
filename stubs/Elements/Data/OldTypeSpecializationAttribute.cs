// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Data;

/// <summary>
/// A former non-generic type that is now this generic type closed over <see cref="GenericArguments"/>.
/// Metadata only.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
public sealed class OldTypeSpecializationAttribute : Attribute
{
    /// <summary>The former type name.</summary>
    public string OldTypeName { get; }

    /// <summary>The generic arguments that the former type corresponds to.</summary>
    public Type[] GenericArguments { get; }

    /// <summary>Maps <paramref name="oldTypeName"/> to this type closed over <paramref name="genericArgs"/>.</summary>
    public OldTypeSpecializationAttribute(string oldTypeName, params Type[] genericArgs)
    {
        OldTypeName = oldTypeName;
        GenericArguments = genericArgs;
    }
}
