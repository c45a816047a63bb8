/*
 * Breaks a rectangle into four float outputs, x, y, width and height, read from one Rect value and
 * written in that order; the four outputs are created in the constructor and tied to this node.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class RectToXYWH : VoidNode<ExecutionContext>
{
    public ValueArgument<Rect> Rect;
    public readonly ValueOutput<float> X;
    public readonly ValueOutput<float> Y;
    public readonly ValueOutput<float> Width;
    public readonly ValueOutput<float> Height;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		Rect value = 0.ReadValue<Rect>(context);
		X.Write(value.x, context);
		Y.Write(value.y, context);
		Width.Write(value.width, context);
		Height.Write(value.height, context);
	}

	/// <summary>
	/// The readonly output fields can only be set here, and ComputeOutputs writes to all four, so
	/// none may be left unassigned.
	/// </summary>
	public RectToXYWH()
	{
		X = new ValueOutput<float>(this);
		Y = new ValueOutput<float>(this);
		Width = new ValueOutput<float>(this);
		Height = new ValueOutput<float>(this);
	}
}
