/*
 * Nodes that apply elastic and bounce easing curves from MathX to a Time input, in float and
 * double forms. Each node evaluates its inputs and forwards them to the matching MathX method,
 * always passing the literals 0, 1 and 1 right after Time. The output therefore depends only on
 * Time and, for elastic curves, on Amplitude and Period. Float and double nodes of the same curve
 * share a NodeOverload name and differ only in value type. No node keeps state; every Compute call
 * re-evaluates its arguments.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Elastic")]
[NodeOverload("Core.Math.Easing.OutElastic")]
public class EaseOutElasticFloat : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Progress along the curve, passed first to MathX as it is, with no clamping here.
	/// </summary>
	public ValueArgument<float> Time;
	/// <summary>
	/// Amplitude and Period are forwarded as the last two MathX arguments, with defaults of 1 and
	/// 0.3.
	/// </summary>
	[DefaultValue(1f)]
	public ValueArgument<float> Amplitude;
	[DefaultValue(0.3f)]
	public ValueArgument<float> Period;

	protected override float Compute(ExecutionContext context)
	{
		// The arguments 0, 1 and 1 are fixed, so the curve can be tuned only through Amplitude and
		// Period.
		return MathX.EaseOutElasticFloat(Time.Evaluate(context), 0f, 1f, 1f, Amplitude.Evaluate(context), Period.Evaluate(context));
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Elastic")]
[NodeOverloadAttribute("Core.Math.Easing.InOutElastic")]
public class EaseInOutElasticFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Time;
	[DefaultValue(1f)]
	public ValueArgument<float> Amplitude;
	[DefaultValue(0.3f)]
	public ValueArgument<float> Period;

	protected override float Compute(ExecutionContext context)
	{
		// Uses the same fixed 0, 1, 1 arguments as Ease-Out Elastic, so the two nodes differ only
		// in which MathX method they call.
		return MathX.EaseInOutElasticFloat(Time.Evaluate(context), 0f, 1f, 1f, Amplitude.Evaluate(context), Period.Evaluate(context));
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In Elastic")]
[NodeOverloadAttribute("Core.Math.Easing.InElastic")]
public class EaseInElasticDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;
	/// <summary>
	/// These float literal defaults feed a double argument; 1f widens exactly to 1.0.
	/// </summary>
	[DefaultValue(1f)]
	public ValueArgument<double> Amplitude;
	[DefaultValue(0.3f)]
	public ValueArgument<double> Period;

	protected override double Compute(ExecutionContext context)
	{
		// Passes 0.0, 1.0 and 1.0 in the same positions where the float versions pass 0, 1 and 1.
		return MathX.EaseInElasticDouble(Time.Evaluate(context), 0.0, 1.0, 1.0, Amplitude.Evaluate(context), Period.Evaluate(context));
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Elastic")]
[NodeOverloadAttribute("Core.Math.Easing.OutElastic")]
public class EaseOutElasticDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;
	[DefaultValue(1f)]
	public ValueArgument<double> Amplitude;
	[DefaultValue(0.3f)]
	public ValueArgument<double> Period;

	protected override double Compute(ExecutionContext context)
	{
		// Shares the OutElastic overload name with EaseOutElasticFloat and uses double throughout.
		return MathX.EaseOutElasticDouble(Time.Evaluate(context), 0.0, 1.0, 1.0, Amplitude.Evaluate(context), Period.Evaluate(context));
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Elastic")]
[NodeOverloadAttribute("Core.Math.Easing.InOutElastic")]
public class EaseInOutElasticDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;
	[DefaultValue(1f)]
	public ValueArgument<double> Amplitude;
	[DefaultValue(0.3f)]
	public ValueArgument<double> Period;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.EaseInOutElasticDouble(Time.Evaluate(context), 0.0, 1.0, 1.0, Amplitude.Evaluate(context), Period.Evaluate(context));
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.InBounce")]
public class EaseInBounceFloat : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Bounce nodes take only Time, and no amplitude or period argument is passed to MathX.
	/// </summary>
	public ValueArgument<float> Time;

	protected override float Compute(ExecutionContext context)
	{
		// Fixed 0, 1, 1 after Time, as in the elastic nodes.
		return MathX.EaseInBounceFloat(Time.Evaluate(context), 0f, 1f, 1f);
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.OutBounce")]
public class EaseOutBounceFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Time;

	protected override float Compute(ExecutionContext context)
	{
		return MathX.EaseOutBounceFloat(Time.Evaluate(context), 0f, 1f, 1f);
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.InOutBounce")]
public class EaseInOutBounceFloat : ValueFunctionNode<ExecutionContext, float>
{
	public ValueArgument<float> Time;

	protected override float Compute(ExecutionContext context)
	{
		// In/out form of the bounce curve, with the same fixed arguments as the in and out nodes.
		return MathX.EaseInOutBounceFloat(Time.Evaluate(context), 0f, 1f, 1f);
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.InBounce")]
public class EaseInBounceDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;

	protected override double Compute(ExecutionContext context)
	{
		// Double version of Ease-In Bounce, grouped with it under the InBounce overload name.
		return MathX.EaseInBounceDouble(Time.Evaluate(context), 0.0, 1.0, 1.0);
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-Out Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.OutBounce")]
public class EaseOutBounceDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;

	protected override double Compute(ExecutionContext context)
	{
		return MathX.EaseOutBounceDouble(Time.Evaluate(context), 0.0, 1.0, 1.0);
	}
}
[NodeCategory("Math/Easing")]
[NodeName("Ease-In/Out Bounce")]
[NodeOverloadAttribute("Core.Math.Easing.InOutBounce")]
public class EaseInOutBounceDouble : ValueFunctionNode<ExecutionContext, double>
{
	public ValueArgument<double> Time;

	protected override double Compute(ExecutionContext context)
	{
		// Like the other bounce nodes, this one keeps no state and re-evaluates Time on every
		// call.
		return MathX.EaseInOutBounceDouble(Time.Evaluate(context), 0.0, 1.0, 1.0);
	}
}
