/*
 * Function nodes that map one body node value to another value, such as its chirality, its
 * opposite side or its finger type, plus a node that builds a finger body node from finger,
 * segment and chirality. The generic base evaluates the Node input and passes it to a Convert
 * overload that each subclass supplies.
 */
using System;
using Elements.Core;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using FrooxEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Core;
using Renderite.Shared;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Avatar.BodyNodes;

[NodeCategory("Avatars/Body Nodes")]
public abstract class BodyNodeConverter<T> : ValueFunctionNode<ExecutionContext, T> where T : unmanaged
{
    public ValueArgument<BodyNode> Node;

    /// <summary>
    /// Compute always calls the two-argument Convert. By default that forwards to the one-argument
    /// form, which throws unless a subclass overrides one of the two.
    /// </summary>
    protected override T Compute(ExecutionContext context)
    {
        BodyNode node = Node.Evaluate(context);
        return Convert(node, context);
    }

    protected virtual T Convert(BodyNode node)
    {
        throw new NotImplementedException();
    }

    protected virtual T Convert(BodyNode node, ExecutionContext context)
    {
        return Convert(node);
    }
}

public class BodyNodeChirality : BodyNodeConverter<Chirality>
{
    protected override Chirality Convert(BodyNode node) => node.GetChirality();
}

public class RelativeBodyNode : BodyNodeConverter<BodyNode>
{
    protected override BodyNode Convert(BodyNode node) => node.GetRelativeNode();
}

public class FingerNodeIndex : BodyNodeConverter<int>
{
    /// <summary>
    /// Only the index is returned; the out value is discarded.
    /// </summary>
    protected override int Convert(BodyNode node) => node.GetFingerNodeIndex(out _);
}

public class IsEye : BodyNodeConverter<bool>
{
    protected override bool Convert(BodyNode node) => node.IsEye();
}

public class OtherSide : BodyNodeConverter<BodyNode>
{
    protected override BodyNode Convert(BodyNode node) => node.GetOtherSide();
}

public class GetSide : BodyNodeConverter<BodyNode>
{
    public ValueArgument<Chirality> Side;

    /// <summary>
    /// Overrides the context overload because Side must be evaluated as a second input.
    /// </summary>
    protected override BodyNode Convert(BodyNode node, ExecutionContext context)
    {
        Chirality side = Side.Evaluate(context);
        return node.GetSide(side);
    }
}

public class GetFingerType : BodyNodeConverter<FingerType>
{
    protected override FingerType Convert(BodyNode node) => node.GetFingerType();
}

public class GetFingerSegmentType : BodyNodeConverter<FingerSegmentType>
{
    protected override FingerSegmentType Convert(BodyNode node) => node.GetFingerSegmentType();
}

[NodeCategory("Avatars/Body Nodes")]
public class ComposeFinger : ValueFunctionNode<FrooxEngineContext, BodyNode>
{
    public ValueArgument<FingerType> Finger;
    public ValueArgument<FingerSegmentType> Segment;
    public ValueArgument<Chirality> Chirality;

    protected override BodyNode Compute(FrooxEngineContext context)
    {
        var finger = Finger.Evaluate(context);
        var segment = Segment.Evaluate(context);
        var chirality = Chirality.Evaluate(context);

        // The three inputs are evaluated in order and combined by FingerExtensions.ComposeFinger.
        return FingerExtensions.ComposeFinger(finger, segment, chirality);
    }
}
