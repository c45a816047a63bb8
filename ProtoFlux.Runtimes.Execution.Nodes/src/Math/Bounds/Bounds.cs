/*
 * Nodes that build and inspect BoundingBox values from Elements.Core. The function nodes each
 * produce one box: an empty box, a box from a center and size, or a box grown to include a point
 * or another box. BoundingBoxProperties instead evaluates one box and writes its corners, center,
 * size and validity flags to separate outputs.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;

[NodeCategory("Transform/Bounds")]
public class Empty : ValueFunctionNode<ExecutionContext, BoundingBox>
{
	protected override BoundingBox Compute(ExecutionContext context)
	{
		return BoundingBox.Empty();
	}
}

[NodeCategory("Transform/Bounds")]
public class FromCenterSize : ValueFunctionNode<ExecutionContext, BoundingBox>
{
	public ValueArgument<float3> Center;

	public ValueArgument<float3> Size;

	protected override BoundingBox Compute(ExecutionContext context)
	{
		var center = Center.Evaluate(context);
		var size = Size.Evaluate(context);
		return BoundingBox.CenterSize(in center, in size);
	}
}

[NodeCategory("Transform/Bounds")]
public class EncapsulatePoint : ValueFunctionNode<ExecutionContext, BoundingBox>
{
	public ValueArgument<BoundingBox> Bounds;

	public ValueArgument<float3> Point;

	protected override BoundingBox Compute(ExecutionContext context)
	{
		BoundingBox bounds = Bounds.Evaluate(context);
		var value = Point.Evaluate(context);
		// Encapsulate grows the evaluated box to cover the point, and the grown box is returned.
		// Chaining these nodes therefore builds one box over several points.
		bounds.Encapsulate(in value);
		return bounds;
	}
}

[NodeCategory("Transform/Bounds")]
public class EncapsulateBounds : ValueFunctionNode<ExecutionContext, BoundingBox>
{
	public ValueArgument<BoundingBox> Bounds;

	public ValueArgument<BoundingBox> OtherBounds;

	protected override BoundingBox Compute(ExecutionContext context)
	{
		BoundingBox bounds = Bounds.Evaluate(context);
		// Grows the first box to cover the second. The result starts from Bounds, and OtherBounds
		// only widens it.
		bounds.Encapsulate(OtherBounds.Evaluate(context));
		return bounds;
	}
}

[NodeCategory("Transform/Bounds")]
public class BoundingBoxProperties : VoidNode<ExecutionContext>
{
	public ValueArgument<BoundingBox> Bounds;

	public readonly ValueOutput<float3> Min;

	public readonly ValueOutput<float3> Max;

	public readonly ValueOutput<float3> Center;

	public readonly ValueOutput<float3> Size;

	public readonly ValueOutput<bool> Valid;

	public readonly ValueOutput<bool> Empty;

	/// <summary>
	/// Each output is created with this node as its owner. Because the fields are readonly, the set
	/// of outputs is fixed for the node's lifetime.
	/// </summary>
	public BoundingBoxProperties()
	{
		Min = new ValueOutput<float3>(this);
		Max = new ValueOutput<float3>(this);
		Center = new ValueOutput<float3>(this);
		Size = new ValueOutput<float3>(this);
		Valid = new ValueOutput<bool>(this);
		Empty = new ValueOutput<bool>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// Bounds is evaluated once and every output is written from that one value, so all six
		// outputs agree within a single run.
		BoundingBox value = Bounds.Evaluate(context);
		Min.Write(value.min, context);
		Max.Write(value.max, context);
		Center.Write(value.Center, context);
		Size.Write(value.Size, context);
		Valid.Write(value.IsValid, context);
		Empty.Write(value.IsEmpty, context);
	}
}
