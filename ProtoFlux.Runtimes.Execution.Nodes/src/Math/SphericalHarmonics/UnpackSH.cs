/*
 * Splits a spherical harmonics value into its separate coefficients, one output per field. There
 * are classes for L2, L3 and L4, all under one overload name. Each ComputeOutputs evaluates the SH
 * argument once into a local, then writes field shN to output SHN in ascending order. The nodes
 * return nothing themselves, so their results exist only as the outputs written to the context.
 * The L2 node exposes 9 outputs, L3 exposes 16 and L4 exposes 25.
 */
using ProtoFlux.Core;
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.SphericalHarmonics;

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.UnpackSH")]
public class UnpackSH2<T> : VoidNode<ExecutionContext>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// The node counts as valid only when Coder supports SphericalHarmonicsL2&lt;T&gt;, not merely
    /// T.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL2<T>>.IsSupported;

    /// <summary>
    /// The input value whose coefficients are unpacked.
    /// </summary>
    public ValueArgument<SphericalHarmonicsL2<T>> SH;

    /// <summary>
    /// Each output's number matches a field index, so SH0 to SH8 carry sh0 to sh8, nine in all.
    /// </summary>
    public readonly ValueOutput<T> SH0;
    public readonly ValueOutput<T> SH1;
    public readonly ValueOutput<T> SH2;
    public readonly ValueOutput<T> SH3;
    public readonly ValueOutput<T> SH4;
    public readonly ValueOutput<T> SH5;
    public readonly ValueOutput<T> SH6;
    public readonly ValueOutput<T> SH7;
    public readonly ValueOutput<T> SH8;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // The input is evaluated once, so all nine outputs come from the same value.
        SphericalHarmonicsL2<T> sh = SH.Evaluate(context);
        // Each Write pairs output SHn with field shn; a mismatched pair would swap coefficients
        // without any error.
        SH0.Write(sh.sh0, context);
        SH1.Write(sh.sh1, context);
        SH2.Write(sh.sh2, context);
        SH3.Write(sh.sh3, context);
        SH4.Write(sh.sh4, context);
        SH5.Write(sh.sh5, context);
        SH6.Write(sh.sh6, context);
        SH7.Write(sh.sh7, context);
        // sh8 is the last field of the L2 type, so the node writes nine outputs in total.
        SH8.Write(sh.sh8, context);
    }
}

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.UnpackSH")]
public class UnpackSH3<T> : VoidNode<ExecutionContext>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Validity depends on Coder supporting SphericalHarmonicsL3&lt;T&gt;.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL3<T>>.IsSupported;

    /// <summary>
    /// The input value whose coefficients are unpacked.
    /// </summary>
    public ValueArgument<SphericalHarmonicsL3<T>> SH;

    /// <summary>
    /// There are sixteen outputs, SH0 to SH15, which is seven more than the L2 node.
    /// </summary>
    public readonly ValueOutput<T> SH0;
    public readonly ValueOutput<T> SH1;
    public readonly ValueOutput<T> SH2;
    public readonly ValueOutput<T> SH3;
    public readonly ValueOutput<T> SH4;
    public readonly ValueOutput<T> SH5;
    public readonly ValueOutput<T> SH6;
    public readonly ValueOutput<T> SH7;
    public readonly ValueOutput<T> SH8;
    public readonly ValueOutput<T> SH9;
    public readonly ValueOutput<T> SH10;
    public readonly ValueOutput<T> SH11;
    public readonly ValueOutput<T> SH12;
    public readonly ValueOutput<T> SH13;
    public readonly ValueOutput<T> SH14;
    public readonly ValueOutput<T> SH15;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // A single evaluation feeds all sixteen writes below.
        SphericalHarmonicsL3<T> sh = SH.Evaluate(context);
        // The writes follow the same index pairing as the L2 node and continue through sh15.
        SH0.Write(sh.sh0, context);
        SH1.Write(sh.sh1, context);
        SH2.Write(sh.sh2, context);
        SH3.Write(sh.sh3, context);
        SH4.Write(sh.sh4, context);
        SH5.Write(sh.sh5, context);
        SH6.Write(sh.sh6, context);
        SH7.Write(sh.sh7, context);
        SH8.Write(sh.sh8, context);
        SH9.Write(sh.sh9, context);
        SH10.Write(sh.sh10, context);
        SH11.Write(sh.sh11, context);
        SH12.Write(sh.sh12, context);
        SH13.Write(sh.sh13, context);
        SH14.Write(sh.sh14, context);
        // sh15 is the last field here, so SH15 is the last output written.
        SH15.Write(sh.sh15, context);
    }
}

[NodeCategory("Math/Spherical Harmonics")]
[NodeOverload("Core.Math.SH.UnpackSH")]
public class UnpackSH4<T> : VoidNode<ExecutionContext>
    where T : unmanaged, IEquatable<T>
{
    /// <summary>
    /// Validity depends on Coder supporting SphericalHarmonicsL4&lt;T&gt;.
    /// </summary>
    public static bool IsValidGenericType => Coder<SphericalHarmonicsL4<T>>.IsSupported;

    /// <summary>
    /// The input value whose coefficients are unpacked.
    /// </summary>
    public ValueArgument<SphericalHarmonicsL4<T>> SH;

    /// <summary>
    /// There are twenty-five outputs, SH0 to SH24, nine more than the L3 node.
    /// </summary>
    public readonly ValueOutput<T> SH0;
    public readonly ValueOutput<T> SH1;
    public readonly ValueOutput<T> SH2;
    public readonly ValueOutput<T> SH3;
    public readonly ValueOutput<T> SH4;
    public readonly ValueOutput<T> SH5;
    public readonly ValueOutput<T> SH6;
    public readonly ValueOutput<T> SH7;
    public readonly ValueOutput<T> SH8;
    public readonly ValueOutput<T> SH9;
    public readonly ValueOutput<T> SH10;
    public readonly ValueOutput<T> SH11;
    public readonly ValueOutput<T> SH12;
    public readonly ValueOutput<T> SH13;
    public readonly ValueOutput<T> SH14;
    public readonly ValueOutput<T> SH15;
    public readonly ValueOutput<T> SH16;
    public readonly ValueOutput<T> SH17;
    public readonly ValueOutput<T> SH18;
    public readonly ValueOutput<T> SH19;
    public readonly ValueOutput<T> SH20;
    public readonly ValueOutput<T> SH21;
    public readonly ValueOutput<T> SH22;
    public readonly ValueOutput<T> SH23;
    public readonly ValueOutput<T> SH24;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        // A single evaluation feeds all twenty-five writes.
        SphericalHarmonicsL4<T> sh = SH.Evaluate(context);
        // Output SHn receives field shn, written in ascending index order.
        SH0.Write(sh.sh0, context);
        SH1.Write(sh.sh1, context);
        SH2.Write(sh.sh2, context);
        SH3.Write(sh.sh3, context);
        SH4.Write(sh.sh4, context);
        SH5.Write(sh.sh5, context);
        SH6.Write(sh.sh6, context);
        SH7.Write(sh.sh7, context);
        SH8.Write(sh.sh8, context);
        SH9.Write(sh.sh9, context);
        SH10.Write(sh.sh10, context);
        SH11.Write(sh.sh11, context);
        SH12.Write(sh.sh12, context);
        SH13.Write(sh.sh13, context);
        SH14.Write(sh.sh14, context);
        SH15.Write(sh.sh15, context);
        SH16.Write(sh.sh16, context);
        SH17.Write(sh.sh17, context);
        SH18.Write(sh.sh18, context);
        SH19.Write(sh.sh19, context);
        SH20.Write(sh.sh20, context);
        SH21.Write(sh.sh21, context);
        SH22.Write(sh.sh22, context);
        SH23.Write(sh.sh23, context);
        // sh24 is the last field written, so all 25 outputs are set on each call.
        SH24.Write(sh.sh24, context);
    }
}
