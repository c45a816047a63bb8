/*
 * Splits a rectangle into two float2 outputs taken from its position and size fields, writing each
 * to the matching output created in the constructor.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class RectToPositionSize : VoidNode<ExecutionContext>
{
	public ValueArgument<Rect> Rect;
	public readonly ValueOutput<float2> Position;
	public readonly ValueOutput<float2> Size;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// A single read feeds both outputs, so position and size always describe the same
		// rectangle.
		Rect value = 0.ReadValue<Rect>(context);
		Position.Write(value.position, context);
		Size.Write(value.size, context);
	}

	public RectToPositionSize()
	{
		Position = new ValueOutput<float2>(this);
		Size = new ValueOutput<float2>(this);
	}
}
