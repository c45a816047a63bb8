// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Data;

/// <summary>
/// Says that once a data feature reaches a version, this type is replaced: either by another type,
/// or by rewriting a token in its type name (for example "color" to "colorX"). Metadata only.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
public sealed class FeatureUpgradeReplacementAttribute : Attribute
{
    /// <summary>The data feature whose upgrade triggers the replacement.</summary>
    public string Feature { get; }

    /// <summary>The feature version from which the replacement applies.</summary>
    public int Version { get; }

    /// <summary>The replacing type, when the replacement names one.</summary>
    public Type? Replacement { get; }

    /// <summary>The type-name token to replace, when the replacement is by name.</summary>
    public string? FromTypeToken { get; }

    /// <summary>The token that takes the place of <see cref="FromTypeToken"/>.</summary>
    public string? ToTypeToken { get; }

    /// <summary>Replaced by <paramref name="replacement"/> from version 0 of the feature.</summary>
    public FeatureUpgradeReplacementAttribute(string feature, Type replacement)
        : this(feature, 0, replacement)
    {
    }

    /// <summary>Replaced by <paramref name="replacement"/> from the given feature version.</summary>
    public FeatureUpgradeReplacementAttribute(string feature, int version, Type replacement)
    {
        Feature = feature;
        Version = version;
        Replacement = replacement;
    }

    /// <summary>Replaced by the type whose name has <paramref name="fromTypeToken"/> swapped for <paramref name="toTypeToken"/>.</summary>
    public FeatureUpgradeReplacementAttribute(string feature, int version, string fromTypeToken, string toTypeToken)
    {
        Feature = feature;
        Version = version;
        FromTypeToken = fromTypeToken;
        ToTypeToken = toTypeToken;
    }
}
