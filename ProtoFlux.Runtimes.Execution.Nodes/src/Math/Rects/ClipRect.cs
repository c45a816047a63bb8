/*
 * Clips the Rect argument from slot 0 against the Mask argument from slot 1 through Rect.Clip and
 * returns the result.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class ClipRect : ValueFunctionNode<ExecutionContext, Rect>
{
	public ValueArgument<Rect> Rect;
	public ValueArgument<Rect> Mask;

	protected override Rect Compute(ExecutionContext context)
	{
		return 0.ReadValue<Rect>(context).Clip(1.ReadValue<Rect>(context));
	}
}
