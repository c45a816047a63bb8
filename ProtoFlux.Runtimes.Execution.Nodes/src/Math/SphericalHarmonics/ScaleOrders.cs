/*
 * Scales each order of a spherical harmonics value by its own float factor. There is one node
 * class for each size from L1 to L4, all under the same overload name. Each Compute evaluates the
 * SH input, then evaluates the factors from Order0 upward and passes them by position to the
 * value's ScaleOrders, returning its result. The classes hold no shared state and differ only in
 * how many factors they take.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.SphericalHarmonics;

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.ScaleOrders")]
public class ScaleOrdersSH1<T> : ValueFunctionNode<ExecutionContext, SphericalHarmonicsL1<T>>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Validity of T is checked against SphericalHarmonicsL1&lt;T&gt; as a whole, not against T
    /// alone, so Coder must support the full SH type.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL1<T>>.IsSupported;

    public readonly ValueArgument<SphericalHarmonicsL1<T>> SH;
    /// <summary>
    /// Each order factor is declared with a default of 1f. The L1 node has two factors, Order0 and
    /// Order1.
    /// </summary>
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order0;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order1;

    protected override SphericalHarmonicsL1<T> Compute(ExecutionContext context)
    {
        // Factors are passed by position in order-index order, so Order0 must come first; swapping
        // arguments would scale the wrong order.
        return SH.Evaluate<SphericalHarmonicsL1<T>>(context)
            .ScaleOrders(Order0.Evaluate(context), Order1.Evaluate(context));
    }
}

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.ScaleOrders")]
public class ScaleOrdersSH2<T> : ValueFunctionNode<ExecutionContext, SphericalHarmonicsL2<T>>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Same check as the L1 node, but made against the L2 type built from T.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL2<T>>.IsSupported;

    public readonly ValueArgument<SphericalHarmonicsL2<T>> SH;
    /// <summary>
    /// The L2 node has three factors, Order0 to Order2, each with a default of 1f.
    /// </summary>
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order0;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order1;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order2;

    protected override SphericalHarmonicsL2<T> Compute(ExecutionContext context)
    {
        // The three factors are passed in index order, matching the three ScaleOrders parameters
        // of the L2 type.
        return SH.Evaluate<SphericalHarmonicsL2<T>>(context)
            .ScaleOrders(Order0.Evaluate(context), Order1.Evaluate(context), Order2.Evaluate(context));
    }
}

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.ScaleOrders")]
public class ScaleOrdersSH3<T> : ValueFunctionNode<ExecutionContext, SphericalHarmonicsL3<T>>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Validity depends on Coder supporting SphericalHarmonicsL3&lt;T&gt;.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL3<T>>.IsSupported;

    public readonly ValueArgument<SphericalHarmonicsL3<T>> SH;
    /// <summary>
    /// Four factors, Order0 to Order3, one more than the L2 node, each with a default of 1f.
    /// </summary>
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order0;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order1;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order2;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order3;

    protected override SphericalHarmonicsL3<T> Compute(ExecutionContext context)
    {
        // All four factors are evaluated and handed over in index order.
        return SH.Evaluate<SphericalHarmonicsL3<T>>(context)
            .ScaleOrders(Order0.Evaluate(context), Order1.Evaluate(context), Order2.Evaluate(context), Order3.Evaluate(context));
    }
}

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.ScaleOrders")]
public class ScaleOrdersSH4<T> : ValueFunctionNode<ExecutionContext, SphericalHarmonicsL4<T>>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Validity depends on Coder supporting SphericalHarmonicsL4&lt;T&gt;.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL4<T>>.IsSupported;

    public readonly ValueArgument<SphericalHarmonicsL4<T>> SH;
    /// <summary>
    /// Five factors, Order0 to Order4, the most of any variant here, each with a default of 1f.
    /// </summary>
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order0;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order1;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order2;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order3;
    [DefaultValue(1f)]
    public readonly ValueArgument<float> Order4;

    protected override SphericalHarmonicsL4<T> Compute(ExecutionContext context)
    {
        // Adding a factor field without adding it to this call, in position, would leave that
        // factor unused.
        return SH.Evaluate<SphericalHarmonicsL4<T>>(context)
            .ScaleOrders(Order0.Evaluate(context), Order1.Evaluate(context), Order2.Evaluate(context), Order3.Evaluate(context), Order4.Evaluate(context));
    }
}
