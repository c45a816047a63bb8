/*
 * Finds the closest points between two 3D lines, each given as a point and a direction. It reads
 * the four inputs and passes them to MathX.ClosestPointsBetweenLines. Point0 receives the result
 * for the first line and Point1 the result for the second.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Geometry3D;

[NodeCategory("Math/Geometry 3D")]
public class ClosestPointsBetweenLines : VoidNode<ExecutionContext>
{
	public ValueArgument<float3> LinePoint0;

	public ValueArgument<float3> LineDir0;

	public ValueArgument<float3> LinePoint1;

	public ValueArgument<float3> LineDir1;

	public readonly ValueOutput<float3> Point0;

	public readonly ValueOutput<float3> Point1;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		float3 pointOutput;
		float3 pointOutput2;
		float3 linePoint = LinePoint0.ReadValue(context);
		float3 lineDir = LineDir0.ReadValue(context);
		float3 linePoint2 = LinePoint1.ReadValue(context);
		float3 lineDir2 = LineDir1.ReadValue(context);
		// Each input is first copied into a local, because a ref argument must be a variable
		// rather than a read result.
		MathX.ClosestPointsBetweenLines(ref linePoint, ref lineDir, ref linePoint2, ref lineDir2, out pointOutput, out pointOutput2);
		Point0.Write(pointOutput, context);
		Point1.Write(pointOutput2, context);
	}
}
