/*
 * Geometric nodes over double2: magnitude and squared magnitude of one vector, distance, dot
 * product, angle and projection between two, normalization, and a Mask node that combines OnTrue
 * and OnFalse under a bool2. Single-input nodes read a property of the evaluated vector, while
 * two-input nodes evaluate A then B into locals and pass them by in reference to MathX helpers.
 * Distance_Double2 and Project_Double2 carry no NodeName attribute. None of the nodes holds state.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[NodeCategory("Operators/Vectors")]
[NodeName("|V|", true)]
[NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Double2 : ValueFunctionNode<ExecutionContext, double>
{
	/// <summary>
	/// Magnitude is read as a property of the evaluated vector, so A is evaluated exactly once.
	/// </summary>
	public ValueArgument<double2> A;

	protected override double Compute(ExecutionContext context)
	{
		return A.Evaluate(context).Magnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("|V|<sup>2</sup>", true)]
[NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Double2 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double2> A;

	protected override double Compute(ExecutionContext context)
	{
		return A.Evaluate(context).SqrMagnitude;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Math.Distance")]
public class Distance_Double2 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override double Compute(ExecutionContext context)
	{
		double2 value = A.Evaluate(context);
		double2 value2 = B.Evaluate(context);
		// A is evaluated before B, and MathX.Distance receives both by readonly reference.
		return MathX.Distance(in value, in value2);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("⋅<br><size=25%>(dot product)", true)]
[NodeOverload("Core.Operators.Dot")]
public class Dot_Double2 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override double Compute(ExecutionContext context)
	{
		double2 value = A.Evaluate(context);
		double2 value2 = B.Evaluate(context);
		return MathX.Dot(in value, in value2);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("°<br><size=25%>(angle)", true)]
[NodeOverload("Core.Operators.Angle")]
public class Angle_Double2 : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override double Compute(ExecutionContext context)
	{
		double2 value = A.Evaluate(context);
		double2 value2 = B.Evaluate(context);
		return MathX.Angle(in value, in value2);
	}
}
[NodeName("Mask", false)]
[NodeCategory("Operators")]
[NodeOverload("Core.Operators.Mask")]
public class Mask_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> OnTrue;

	public ValueArgument<double2> OnFalse;

	public ValueArgument<bool2> Mask;

	protected override double2 Compute(ExecutionContext context)
	{
		// Evaluation order is OnTrue, then Mask, then OnFalse, which differs from the field order;
		// the mask and OnFalse are then handed to Mask as an extension call on the OnTrue value.
		double2 value = OnTrue.Evaluate(context);
		bool2 mask = Mask.Evaluate(context);
		double2 value2 = OnFalse.Evaluate(context);
		return value.Mask(mask, in value2);
	}
}
[NodeCategory("Operators/Vectors")]
[NodeName("Normalize", true)]
[NodeOverload("Core.Operators.Normalized")]
public class Normalized_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> A;

	protected override double2 Compute(ExecutionContext context)
	{
		return A.Evaluate(context).Normalized;
	}
}
[NodeCategory("Operators/Vectors")]
[NodeOverload("Core.Operators.Project")]
public class Project_Double2 : ValueFunctionNode<ExecutionContext, double2>
{
	public ValueArgument<double2> A;

	public ValueArgument<double2> B;

	protected override double2 Compute(ExecutionContext context)
	{
		double2 value = A.Evaluate(context);
		double2 value2 = B.Evaluate(context);
		// A and B are passed to MathX.Project in that order; a projection, unlike Dot, is not
		// symmetric in its two inputs.
		return MathX.Project(in value, in value2);
	}
}
