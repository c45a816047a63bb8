/*
 * Exposes sine, quadratic and cubic easing curves as ProtoFlux value nodes, one class per curve
 * and numeric type. Each node reads its single Time input when the runtime asks for its value and
 * passes it straight to the matching Elements.Core.MathX method, returning that result unchanged.
 * No node keeps state between evaluations, so the output depends only on the current Time value.
 * Float and double classes for one curve share the NodeOverload key and display name and differ
 * only in the value type they read and return; the cubic curves in this file take and return float
 * only.
 */
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Easing;

/// <summary>
/// Ease-in sine on float; Time is not clamped or checked here, so any value reaches MathX as given.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InSine")]
[NodeName("Ease-In Sine")]
public class EaseInSineFloat : ValueFunctionNode<ExecutionContext, float>
{
    /// <summary>
    /// Read fresh on every Compute call, so an upstream change shows up on the next evaluation.
    /// </summary>
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInSineFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-out sine on float; same pass-through shape as the ease-in node above.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.OutSine")]
[NodeName("Ease-Out Sine")]
public class EaseOutSineFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseOutSineFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-in/out sine on float, delegating the whole curve to MathX.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InOutSine")]
[NodeName("Ease-In/Out Sine")]
public class EaseInOutSineFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInOutSineFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseInSineFloat, sharing its overload key and name.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InSine")]
[NodeName("Ease-In Sine")]
public class EaseInSineDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInSineDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseOutSineFloat, sharing its overload key and name.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.OutSine")]
[NodeName("Ease-Out Sine")]
public class EaseOutSineDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseOutSineDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseInOutSineFloat, sharing its overload key and name.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InOutSine")]
[NodeName("Ease-In/Out Sine")]
public class EaseInOutSineDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInOutSineDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-in quadratic on float; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InQuadratic")]
[NodeName("Ease-In Quadratic")]
public class EaseInQuadraticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInQuadraticFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-out quadratic on float; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.OutQuadratic")]
[NodeName("Ease-Out Quadratic")]
public class EaseOutQuadraticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseOutQuadraticFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-in/out quadratic on float; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InOutQuadratic")]
[NodeName("Ease-In/Out Quadratic")]
public class EaseInOutQuadraticFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInOutQuadraticFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseInQuadraticFloat under the same overload key.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InQuadratic")]
[NodeName("Ease-In Quadratic")]
public class EaseInQuadraticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInQuadraticDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseOutQuadraticFloat under the same overload key.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.OutQuadratic")]
[NodeName("Ease-Out Quadratic")]
public class EaseOutQuadraticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseOutQuadraticDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Double counterpart of EaseInOutQuadraticFloat under the same overload key.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InOutQuadratic")]
[NodeName("Ease-In/Out Quadratic")]
public class EaseInOutQuadraticDouble : ValueFunctionNode<ExecutionContext, double>
{
    public ValueArgument<double> Time;

    protected override double Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInOutQuadraticDouble(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-in cubic, float only; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InCubic")]
[NodeName("Ease-In Cubic")]
public class EaseInCubicFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInCubicFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-out cubic, float only; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.OutCubic")]
[NodeName("Ease-Out Cubic")]
public class EaseOutCubicFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseOutCubicFloat(Time.Evaluate(context));
    }
}

/// <summary>
/// Ease-in/out cubic, float only; Time goes to MathX unmodified.
/// </summary>
[NodeCategory("Math/Easing")]
[NodeOverload("Core.Math.Easing.InOutCubic")]
[NodeName("Ease-In/Out Cubic")]
public class EaseInOutCubicFloat : ValueFunctionNode<ExecutionContext, float>
{
    public ValueArgument<float> Time;

    protected override float Compute(ExecutionContext context)
    {
        return Elements.Core.MathX.EaseInOutCubicFloat(Time.Evaluate(context));
    }
}
