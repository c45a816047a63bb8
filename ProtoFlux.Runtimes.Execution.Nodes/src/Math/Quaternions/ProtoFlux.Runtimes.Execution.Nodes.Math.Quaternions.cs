/*
 * Each class wraps one doubleQ operation from Elements.Core as a node. Compute reads its arguments
 * from the context and hands them to a MathX or doubleQ method. In every node the index given to
 * ReadValue follows the declaration order of its ValueArgument fields, for example From 0, To 1,
 * Lerp 2. The static Default properties supply starting values such as identity rotations.
 * MultiSlerp_doubleQ is the node that picks among a variable list of operands, and
 * ToAxisAngle_doubleQ writes two outputs instead of returning a value.
 */
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeCategory("Math/Interpolation")]
[NodeName("Slerp")]
[NodeOverload("Core.Math.Slerp")]
public class Slerp_doubleQ : ProtoFlux.Runtimes.Execution.ValueFunctionNode<ProtoFlux.Runtimes.Execution.ExecutionContext, Elements.Core.doubleQ>
{
	public ValueArgument<Elements.Core.doubleQ> From;

	public ValueArgument<Elements.Core.doubleQ> To;

	public ValueArgument<float> Lerp;

	public static Elements.Core.doubleQ FromDefault => Elements.Core.doubleQ.Identity;

	public static Elements.Core.doubleQ ToDefault => Elements.Core.doubleQ.Identity;

	protected override Elements.Core.doubleQ Compute(ProtoFlux.Runtimes.Execution.ExecutionContext context)
	{
		Elements.Core.doubleQ from = ExecutionContextExtensions.ReadValue<Elements.Core.doubleQ>(0, context);
		Elements.Core.doubleQ to = ExecutionContextExtensions.ReadValue<Elements.Core.doubleQ>(1, context);
		float lerp = ExecutionContextExtensions.ReadValue<float>(2, context);
		// Lerp stays a float here, while SlerpUnclamped_doubleQ widens it to double before its
		// call.
		return MathX.Slerp(ref from, ref to, lerp);
	}
}
[NodeCategoryAttribute("Math/Interpolation")]
[NodeNameAttribute("SlerpUnclamped")]
[NodeOverload("Core.Math.SlerpUnclamped")]
public class SlerpUnclamped_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<doubleQ> From;

	public ValueArgument<doubleQ> To;

	public ValueArgument<float> Lerp;

	public static doubleQ FromDefault => doubleQ.Identity;

	public static doubleQ ToDefault => doubleQ.Identity;

	protected override doubleQ Compute(ExecutionContext context)
	{
		doubleQ from = ExecutionContextExtensions.ReadValue<doubleQ>(0, context);
		doubleQ to = ExecutionContextExtensions.ReadValue<doubleQ>(1, context);
		float lerp = ExecutionContextExtensions.ReadValue<float>(2, context);
		return MathX.SlerpUnclamped(ref from, in to, (double)lerp);
	}
}
[NodeCategoryAttribute("Math/Interpolation")]
[NodeNameAttribute("Slerp")]
[NodeOverload("Core.Math.MultiSlerp")]
public class MultiSlerp_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	/// <summary>
	/// Entries are read one at a time with Evaluate, given OperandsDefault as its fallback, and
	/// each call evaluates only the one or two entries that Lerp selects.
	/// </summary>
	public readonly ValueInputList<doubleQ> Operands = new ValueInputList<doubleQ>();

	public ValueArgument<float> Lerp;

	public static doubleQ OperandsDefault => doubleQ.Identity;

	protected override doubleQ Compute(ExecutionContext context)
	{
		// An empty list yields default(doubleQ), not OperandsDefault, and Lerp is never read.
		if (Operands.Count == 0)
		{
			return default(doubleQ);
		}
		// Operands is a list input and takes no ReadValue index, so Lerp, the only ValueArgument,
		// is read at index 0.
		float lerp = ExecutionContextExtensions.ReadValue<float>(0, context);
		// Lerp is clamped to the list: at or below 0 the first operand is returned, at or above
		// Count - 1 the last one, and with a single operand both branches return entry 0.
		if (lerp <= 0f)
		{
			return ExecutionContextExtensions.Evaluate<doubleQ>(Operands, 0, context, OperandsDefault);
		}
		if (lerp >= (float)(((ValueInputListBase<doubleQ>)Operands).Count - 1))
		{
			return ExecutionContextExtensions.Evaluate<doubleQ>(Operands, ((ValueInputListBase<doubleQ>)Operands).Count - 1, context, OperandsDefault);
		}
		// The whole part of Lerp picks the segment and the fraction blends within it. With three
		// operands and Lerp 1.25, num is 1 and lerp becomes 0.25, so the result is a slerp a
		// quarter of the way from operand 1 to operand 2.
		int num = (int)lerp;
		lerp -= num;
		doubleQ from = ExecutionContextExtensions.Evaluate<doubleQ>(Operands, num, context, OperandsDefault);
		doubleQ to = ExecutionContextExtensions.Evaluate<doubleQ>(Operands, num + 1, context, OperandsDefault);
		return MathX.Slerp(ref from, ref to, lerp);
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("Euler Angles")]
[NodeOverload("Core.Math.Rotation.EulerAngles")]
public class EulerAngles_doubleQ : ValueFunctionNode<ExecutionContext, double3>
{
	public ValueArgument<doubleQ> Q;

	public static doubleQ QDefault => doubleQ.Identity;

	protected override double3 Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<doubleQ>(0, context).EulerAngles;
	}
}
[NodeName("From Euler")]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.FromEuler")]
public class FromEuler_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3> Angles;

	protected override doubleQ Compute(ExecutionContext context)
	{
		double3 angles = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return doubleQ.Euler(in angles);
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("AngularVelocityDelta")]
[NodeOverload("Core.Math.Rotation.AngularVelocityDelta")]
public class AngularVelocityDelta_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3> AngularVelocity;

	public ValueArgument<double> DeltaTime;

	protected override doubleQ Compute(ExecutionContext context)
	{
		double3 angularVelocity = ExecutionContextExtensions.ReadValue<double3>(0, context);
		// DeltaTime is read at index 1 and goes straight to doubleQ.DeltaRotation with the angular
		// velocity, with no scaling in the node.
		return doubleQ.DeltaRotation(in angularVelocity, ExecutionContextExtensions.ReadValue<double>(1, context));
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("Axis Angle")]
[NodeOverload("Core.Math.Rotation.AxisAngle")]
public class AxisAngle_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3> Axis;

	public ValueArgument<double> Angle;

	protected override doubleQ Compute(ExecutionContext context)
	{
		double3 axis = ExecutionContextExtensions.ReadValue<double3>(0, context);
		return doubleQ.AxisAngle(in axis, ExecutionContextExtensions.ReadValue<double>(1, context));
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("Look Rotation")]
[NodeOverload("Core.Math.Rotation.LookRotation")]
public class LookRotation_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3> Forward;

	public ValueArgument<double3> Up;

	public static double3 ForwardDefault => double3.Forward;

	public static double3 UpDefault => double3.Up;

	protected override doubleQ Compute(ExecutionContext context)
	{
		double3 forward = ExecutionContextExtensions.ReadValue<double3>(0, context);
		double3 up = ExecutionContextExtensions.ReadValue<double3>(1, context);
		return doubleQ.LookRotation(in forward, in up);
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("From To Rotation")]
[NodeOverload("Core.Math.Rotation.FromToRotation")]
public class FromToRotation_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<double3> From;

	public ValueArgument<double3> To;

	protected override doubleQ Compute(ExecutionContext context)
	{
		double3 from = ExecutionContextExtensions.ReadValue<double3>(0, context);
		double3 to = ExecutionContextExtensions.ReadValue<double3>(1, context);
		return doubleQ.FromToRotation(in from, in to);
	}
}
[NodeName("Inverse Rotation")]
[NodeCategory("Math/Rotation")]
[NodeOverload("Core.Math.Rotation.InverseRotation")]
public class InverseRotation_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<doubleQ> Q;

	public static doubleQ QDefault => doubleQ.Identity;

	protected override doubleQ Compute(ExecutionContext context)
	{
		return ExecutionContextExtensions.ReadValue<doubleQ>(0, context).Inverted;
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("To Axis Angle")]
[NodeOverload("Core.Math.Rotation.ToAxisAngle")]
public class ToAxisAngle_doubleQ : VoidNode<ExecutionContext>
{
	public ValueArgument<doubleQ> Q;

	public readonly ValueOutput<double3> Axis;

	public readonly ValueOutput<double> Angle;

	public static doubleQ QDefault => doubleQ.Identity;

	/// <summary>
	/// The readonly outputs can only be assigned in a constructor, so both are created here with
	/// this node as owner before ComputeOutputs writes to them.
	/// </summary>
	public ToAxisAngle_doubleQ()
	{
		Axis = new ValueOutput<double3>(this);
		Angle = new ValueOutput<double>(this);
	}

	protected override void ComputeOutputs(ExecutionContext context)
	{
		doubleQ q = ExecutionContextExtensions.ReadValue<doubleQ>(0, context);
		// DecomposeAxisAngle fills axis and angle from one rotation, and both outputs are written
		// in the same call, so they always describe the same input.
		MathX.DecomposeAxisAngle(ref q, out var axis, out var angle);
		ExecutionContextExtensions.Write<double3>(Axis, axis, context);
		ExecutionContextExtensions.Write<double>(Angle, angle, context);
	}
}
[NodeCategoryAttribute("Math/Rotation")]
[NodeName("Pow")]
[NodeOverload("Core.Math.Pow")]
public class Pow_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
	public ValueArgument<doubleQ> Q;

	public ValueArgument<double> Pow;

	public static doubleQ QDefault => doubleQ.Identity;

	public static double PowDefault => 1.0;

	protected override doubleQ Compute(ExecutionContext context)
	{
		doubleQ q = ExecutionContextExtensions.ReadValue<doubleQ>(0, context);
		// The exponent is read as a double at index 1 and passed with q, taken by ref, to
		// MathX.Pow.
		return MathX.Pow(ref q, ExecutionContextExtensions.ReadValue<double>(1, context));
	}
}
