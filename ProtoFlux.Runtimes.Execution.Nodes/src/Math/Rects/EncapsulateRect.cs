/*
 * Combines two rectangles through Rect.Encapsulate, calling it on A from slot 0 with B from slot
 * 1, and returns the result as the node's value.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class EncapsulateRect : ValueFunctionNode<ExecutionContext, Rect>
{

	public ValueArgument<Rect> A;
	public ValueArgument<Rect> B;

	protected override Rect Compute(ExecutionContext context)
	{
		return 0.ReadValue<Rect>(context).Encapsulate(1.ReadValue<Rect>(context));
	}
}
