/*
 * Moves a rectangle by a float2 offset: it reads the rect from slot 0 and the offset from slot 1,
 * then returns Rect.Translate applied with that offset.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class TranslateRect : ValueFunctionNode<ExecutionContext, Rect>
{
	public ValueArgument<Rect> Rect;
	public ValueArgument<float2> Offset;

	protected override Rect Compute(ExecutionContext context)
	{
		Rect value = 0.ReadValue<Rect>(context);
		float2 val = 1.ReadValue<float2>(context);
		return value.Translate(in val);
	}
}
