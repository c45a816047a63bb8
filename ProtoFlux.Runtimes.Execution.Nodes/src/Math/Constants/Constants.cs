/*
 * Input-free nodes that each return a fixed value: float math constants, angle conversion factors
 * and a few novelty values. Pi, Tau and e read MathF fields. The halved, quartered and inverted
 * forms and the degree/radian factors are float literals, so evaluation does no arithmetic. The
 * NodeName attributes supply the symbol shown as each node's title, and the true flag is passed on
 * every one.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Constants;


[NodeCategory("Math/Constants")]
[NodeName("π", true)]
public class Pi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => MathF.PI;
}

[NodeCategory("Math/Constants")]
[NodeName("τ", true)]
public class Tau : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => MathF.Tau;
}

[NodeCategory("Math/Constants")]
[NodeName("π/2", true)]
public class HalfPi : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// A literal instead of MathF.PI / 2, so evaluation does no division; the inverted nodes below
	/// use the same pattern.
	/// </summary>
	protected override float Compute(ExecutionContext context) => 1.5707964f;
}

[NodeCategory("Math/Constants")]
[NodeName("π/4", true)]
public class QuarterPi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 0.7853982f;
}

[NodeCategory("Math/Constants")]
[NodeName("1/π", true)]
public class InvertedPi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 0.31830987f;
}

[NodeCategory("Math/Constants")]
[NodeName("1/τ", true)]
public class InvertedTau : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 0.15915494f;
}

[NodeCategory("Math/Constants")]
[NodeName("1/(π/2)", true)]
public class InvertedHalfPi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 0.63661975f;
}

[NodeCategory("Math/Constants")]
[NodeName("1/(π/4)", true)]
public class InvertedQuarterPi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 1.2732395f;
}

[NodeCategory("Math/Constants")]
[NodeName("e", true)]
public class e : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => MathF.E;
}

[NodeCategory("Math/Constants")]
[NodeName("ϕ", true)]
public class Phi : ValueFunctionNode<ExecutionContext, float>
{
	protected override float Compute(ExecutionContext context) => 1.618034f;
}

[NodeCategory("Math/Constants")]
[NodeName("Deg 2 Rad", true)]
public class DegToRad : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Multiply degrees by this factor to get radians: 180 × 0.017453292 ≈ 3.1415926.
	/// </summary>
	protected override float Compute(ExecutionContext context) => 0.017453292f;
}

[NodeCategory("Math/Constants")]
[NodeName("Rad 2 Deg", true)]
public class RadToDeg : ValueFunctionNode<ExecutionContext, float>
{
	/// <summary>
	/// Multiply radians by this factor to get degrees: 1.5707964 × 57.29578 ≈ 90.
	/// </summary>
	protected override float Compute(ExecutionContext context) => 57.29578f;
}

[NodeCategory("Math/Constants")]
[NodeName("OwO", true)]
public class OwO : ObjectFunctionNode<ExecutionContext, string>
{
	/// <summary>
	/// Returns the same fixed string on every evaluation, and the node has no inputs.
	/// </summary>
	protected override string Compute(ExecutionContext context) => "What's This?";
}

/// <summary>
/// The display name embeds rich-text color tags before each letter, so the title is drawn in
/// several colors.
/// </summary>
[NodeCategory("Math/Constants")]
[NodeName("<color=red>b<color=orange>o<color=yellow>b<color=lime>o<color=cyan>o<color=blue>l<color=purple>3<color=magenta>o<color=red>l", true)]
public class Bobool3ol : ValueFunctionNode<ExecutionContext, bool3>
{
	/// <summary>
	/// default yields a bool3 with every field at its default value.
	/// </summary>
	protected override bool3 Compute(ExecutionContext context) => default;
}

[NodeCategory("Math/Constants")]
[NodeName("7", true)]
public class Feven : ObjectFunctionNode<ExecutionContext, ulong>
{
	/// <summary>
	/// Returned through ObjectFunctionNode rather than ValueFunctionNode, unlike the float
	/// constants above.
	/// </summary>
	protected override ulong Compute(ExecutionContext context) => 7ul;
}
