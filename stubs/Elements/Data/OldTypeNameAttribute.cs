// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Data;

/// <summary>A former full name of the type, so data saved under that name still loads. Metadata only.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = true)]
public sealed class OldTypeNameAttribute : Attribute
{
    /// <summary>The former type name.</summary>
    public string OldTypeName { get; }

    /// <summary>The assembly the type used to live in, if it differed.</summary>
    public string? OldAssembly { get; }

    /// <summary>Records <paramref name="oldTypeName"/>, optionally from <paramref name="oldAssembly"/>.</summary>
    public OldTypeNameAttribute(string oldTypeName, string? oldAssembly = null)
    {
        OldTypeName = oldTypeName;
        OldAssembly = oldAssembly;
    }
}
