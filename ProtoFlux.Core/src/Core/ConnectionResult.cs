using System;
using System.Collections.Generic;

namespace ProtoFlux.Core;

/// <summary>
/// Addresses an input of a node: a fixed input, or an element of an input list (an element index
/// of -1 appends a new element).
/// </summary>
public readonly struct ElementRef
{
    public readonly int index;
    public readonly int? listIndex;

    public bool IsDynamic => listIndex.HasValue;

    public ElementRef(int index)
    {
        this.index = index;
        listIndex = null;
    }

    public ElementRef(int listIndex, int index)
    {
        this.index = index;
        this.listIndex = listIndex;
    }

    public override string ToString() => IsDynamic ? $"List {listIndex}[{index}]" : $"Input {index}";
}

/// <summary>
/// A node that converts values of one type to another.
/// </summary>
public interface ICast : INode
{
    bool IsImplicit { get; }
    Type InputType { get; }
}

/// <summary>
/// A node inserted between a source and the input it was connected to.
/// </summary>
public readonly struct InsertedConversion
{
    public readonly INode conversionNode;
    public readonly INode targetNode;
    public readonly ElementRef input;

    public InsertedConversion(INode conversionNode, INode targetNode, ElementRef input)
    {
        this.conversionNode = conversionNode;
        this.targetNode = targetNode;
        this.input = input;
    }
}

/// <summary>
/// The outcome of a connection: whether it was made, why not, and which nodes were inserted or
/// swapped for overloads to make it.
/// </summary>
public readonly struct ConnectionResult
{
    public readonly bool connected;
    public readonly string? failReason;
    public readonly List<InsertedConversion>? conversions;
    public readonly NodeOverloadContext? overload;

    private ConnectionResult(bool connected, string? failReason, List<InsertedConversion>? conversions, NodeOverloadContext? overload)
    {
        this.connected = connected;
        this.failReason = failReason;
        this.conversions = conversions;
        this.overload = overload;
    }

    public static ConnectionResult Success => new(true, null, null, null);

    public static ConnectionResult Failed(string reason) => new(false, reason, null, null);

    public static ConnectionResult Conversion(InsertedConversion conversion) => new(true, null, new() { conversion }, null);

    public static ConnectionResult Overload(NodeOverloadContext context) =>
        new(true, null, context.InsertedCasts.Count > 0 ? new(context.InsertedCasts) : null, context);

    /// <summary>
    /// Connected only when both are; conversions of both are kept, and the overload of either.
    /// </summary>
    public ConnectionResult Combine(ConnectionResult other)
    {
        List<InsertedConversion>? merged = null;
        if (conversions != null || other.conversions != null)
        {
            merged = new();
            if (conversions != null)
                merged.AddRange(conversions);
            if (other.conversions != null)
                merged.AddRange(other.conversions);
        }
        return new(connected && other.connected, failReason ?? other.failReason, merged, overload ?? other.overload);
    }

    public ConnectionResult AddInsertedConversion(InsertedConversion conversion)
    {
        var list = conversions == null ? new List<InsertedConversion>() : new List<InsertedConversion>(conversions);
        list.Add(conversion);
        return new(connected, failReason, list, overload);
    }

    public static bool operator !(ConnectionResult result) => !result.connected;

    public override string ToString() => connected ? "Connected" : $"Failed: {failReason}";
}
