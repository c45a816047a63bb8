using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Base for nodes that blend two colors
/// </summary>
[NodeCategory("Colors")]
public abstract class ColorBlendBase : ValueFunctionNode<ExecutionContext, Elements.Core.color>
{
    /// <summary>
    /// The source color (A)
    /// </summary>
    public ValueArgument<Elements.Core.color> Source;

    /// <summary>
    /// The destination color (B)
    /// </summary>
    public ValueArgument<Elements.Core.color> Destination;

    /// <summary>
    /// Blend receives the source (A) first and the destination (B) second, and that order is kept
    /// when reading the arguments.
    /// </summary>
    protected abstract Elements.Core.color Blend(in Elements.Core.color src, in Elements.Core.color dst);

    protected override Elements.Core.color Compute(ExecutionContext context)
        => Blend(Source.ReadValue(context), Destination.ReadValue(context));
}

/// <summary>
/// Blends <see cref="Elements.Core.color"/> using alpha compositing
/// </summary>
/// <seealso cref="Elements.Core.color.AlphaBlend(in color, in color)"/>
[NodeName("Alpha Blend", false)]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorAlphaBlend : ColorBlendBase
{
    /// <summary>
    /// The result depends on argument order, with Source composited over Destination.
    /// </summary>
    protected override Elements.Core.color Blend(in Elements.Core.color src, in Elements.Core.color dst)
        => Elements.Core.color.AlphaBlend(src, dst);
}

/// <summary>
/// Blends <see cref="Elements.Core.color"/> using addition
/// </summary>
/// <seealso cref="Elements.Core.color.AdditiveBlend(in color, in color)"/>
[NodeName("Additive Blend", false)]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorAdditiveBlend : ColorBlendBase
{
    protected override Elements.Core.color Blend(in Elements.Core.color src, in Elements.Core.color dst)
        => Elements.Core.color.AdditiveBlend(src, dst);
}

/// <summary>
/// Blends <see cref="Elements.Core.color"/> using multiplication
/// </summary>
/// <seealso cref="Elements.Core.color.MultiplicativeBlend(in color, in color)"/>
[NodeName("Multiplicative Blend", false)]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorMultiplicativeBlend : ColorBlendBase
{
    protected override Elements.Core.color Blend(in Elements.Core.color src, in Elements.Core.color dst)
        => Elements.Core.color.MultiplicativeBlend(src, dst);
}

/// <summary>
/// Blends <see cref="Elements.Core.color"/> using softer version of additive
/// </summary>
/// <seealso cref="Elements.Core.color.SoftAdditiveBlend(in color, in color)"/>
[NodeName("Soft Additive Blend", false)]
[FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
public class ColorSoftAdditiveBlend : ColorBlendBase
{
    protected override Elements.Core.color Blend(in Elements.Core.color src, in Elements.Core.color dst)
        => Elements.Core.color.SoftAdditiveBlend(src, dst);
}
