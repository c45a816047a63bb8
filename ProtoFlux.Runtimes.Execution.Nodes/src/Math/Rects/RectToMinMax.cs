/*
 * Splits one rectangle into its minimum and maximum extent corners, writing ExtentMin to Min and
 * ExtentMax to Max; both outputs are bound to this node in the constructor.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class RectToMinMax : VoidNode<ExecutionContext>
{
	public ValueArgument<Rect> Rect;
	public readonly ValueOutput<float2> Min;
	public readonly ValueOutput<float2> Max;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		// The rect is read once, so both outputs come from the same value.
		Rect value = 0.ReadValue<Rect>(context);
		Min.Write(value.ExtentMin, context);
		Max.Write(value.ExtentMax, context);
	}

	public RectToMinMax()
	{
		Min = new ValueOutput<float2>(this);
		Max = new ValueOutput<float2>(this);
	}
}
