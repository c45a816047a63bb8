#pragma warning disable IDE0008
#pragma warning disable IDE0032
#pragma warning disable IDE0060
#pragma warning disable IDE1006
#pragma warning disable IDE1006
namespace ProtoFlux.Runtimes.Execution.Nodes.Math.SphericalHarmonics
{
    using ProtoFlux.Core;
    using ProtoFlux.Runtimes.Execution;
    using System;
    /// <summary> NodeCategory: Math/Spherical Harmonics <para/>
    /// Constructs a spherical harmonic L1 from the given coefficients.
    /// </summary>
    [NodeOverload("Core.Math.SH.PackSH1")]
    [NodeCategory("Math/Spherical Harmonics")]
    public class PackSH1<T> : ValueFunctionNode<ExecutionContext, Elements.Core.SphericalHarmonicsL1<T>>
        where T : unmanaged, IEquatable<T>
    {
        /// <summary>
        /// The runtime uses this to reject element types that SphericalHarmonicsL1 does not
        /// support, so the node cannot be built for them. Each band order L has (L+1)^2
        /// coefficients, so L1 has 4.
        /// </summary>
        public static bool IsValidGenericType => Elements.Core.SphericalHarmonicsHelper.IsSupported(typeof(Elements.Core.SphericalHarmonicsL1<T>));
        public ValueArgument<T> SH0;
        public ValueArgument<T> SH1;
        public ValueArgument<T> SH2;
        public ValueArgument<T> SH3;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.SphericalHarmonicsL1<T> Compute(ExecutionContext context)
        {
            // The arguments are passed in index order, so SH0 through SH3 map directly to the
            // constructor's coefficient positions. Reordering the inputs would silently swap
            // coefficients.
            return new Elements.Core.SphericalHarmonicsL1<T>(SH0.ReadValue(context),
            SH1.ReadValue(context),
            SH2.ReadValue(context),
            SH3.ReadValue(context));
        }
    }

    /// <summary> NodeCategory: Math/Spherical Harmonics <para/>
    /// Constructs a spherical harmonic L2 from the given coefficients.
    /// </summary>
    [NodeOverload("Core.Math.SH.PackSH2")]
    [NodeCategory("Math/Spherical Harmonics")]
    public class PackSH2<T> : ValueFunctionNode<ExecutionContext, Elements.Core.SphericalHarmonicsL2<T>>
        where T : unmanaged, IEquatable<T>
    {
        /// <summary>
        /// Only element types supported for SphericalHarmonicsL2 are allowed. L2 has (2+1)^2 = 9
        /// coefficients, SH0 through SH8.
        /// </summary>
        public static bool IsValidGenericType => Elements.Core.SphericalHarmonicsHelper.IsSupported(typeof(Elements.Core.SphericalHarmonicsL2<T>));
        public ValueArgument<T> SH0;
        public ValueArgument<T> SH1;
        public ValueArgument<T> SH2;
        public ValueArgument<T> SH3;
        public ValueArgument<T> SH4;
        public ValueArgument<T> SH5;
        public ValueArgument<T> SH6;
        public ValueArgument<T> SH7;
        public ValueArgument<T> SH8;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.SphericalHarmonicsL2<T> Compute(ExecutionContext context)
        {
            // The coefficients are passed in index order, and this order must match the
            // constructor's parameter order.
            return new Elements.Core.SphericalHarmonicsL2<T>(SH0.ReadValue(context),
            SH1.ReadValue(context),
            SH2.ReadValue(context),
            SH3.ReadValue(context),
            SH4.ReadValue(context),
            SH5.ReadValue(context),
            SH6.ReadValue(context),
            SH7.ReadValue(context),
            SH8.ReadValue(context));
        }
    }

    /// <summary> NodeCategory: Math/Spherical Harmonics <para/>
    /// Constructs a spherical harmonic L3 from the given coefficients.
    /// </summary>
    [NodeOverload("Core.Math.SH.PackSH3")]
    [NodeCategory("Math/Spherical Harmonics")]
    public class PackSH3<T> : ValueFunctionNode<ExecutionContext, Elements.Core.SphericalHarmonicsL3<T>>
        where T : unmanaged, IEquatable<T>
    {
        /// <summary>
        /// Only element types supported for SphericalHarmonicsL3 are allowed. L3 has (3+1)^2 = 16
        /// coefficients, SH0 through SH15.
        /// </summary>
        public static bool IsValidGenericType => Elements.Core.SphericalHarmonicsHelper.IsSupported(typeof(Elements.Core.SphericalHarmonicsL3<T>));
        public ValueArgument<T> SH0;
        public ValueArgument<T> SH1;
        public ValueArgument<T> SH2;
        public ValueArgument<T> SH3;
        public ValueArgument<T> SH4;
        public ValueArgument<T> SH5;
        public ValueArgument<T> SH6;
        public ValueArgument<T> SH7;
        public ValueArgument<T> SH8;
        public ValueArgument<T> SH9;
        public ValueArgument<T> SH10;
        public ValueArgument<T> SH11;
        public ValueArgument<T> SH12;
        public ValueArgument<T> SH13;
        public ValueArgument<T> SH14;
        public ValueArgument<T> SH15;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.SphericalHarmonicsL3<T> Compute(ExecutionContext context)
        {
            // All sixteen inputs are read in index order and passed positionally to the
            // constructor.
            return new Elements.Core.SphericalHarmonicsL3<T>(SH0.ReadValue(context),
            SH1.ReadValue(context),
            SH2.ReadValue(context),
            SH3.ReadValue(context),
            SH4.ReadValue(context),
            SH5.ReadValue(context),
            SH6.ReadValue(context),
            SH7.ReadValue(context),
            SH8.ReadValue(context),
            SH9.ReadValue(context),
            SH10.ReadValue(context),
            SH11.ReadValue(context),
            SH12.ReadValue(context),
            SH13.ReadValue(context),
            SH14.ReadValue(context),
            SH15.ReadValue(context));
        }
    }

    /// <summary> NodeCategory: Math/Spherical Harmonics <para/>
    /// Constructs a spherical harmonic L4 from the given coefficients.
    /// </summary>
    [NodeOverload("Core.Math.SH.PackSH4")]
    [NodeCategory("Math/Spherical Harmonics")]
    public class PackSH4<T> : ValueFunctionNode<ExecutionContext, Elements.Core.SphericalHarmonicsL4<T>>
        where T : unmanaged, IEquatable<T>
    {
        /// <summary>
        /// Only element types supported for SphericalHarmonicsL4 are allowed. L4 has (4+1)^2 = 25
        /// coefficients, SH0 through SH24.
        /// </summary>
        public static bool IsValidGenericType => Elements.Core.SphericalHarmonicsHelper.IsSupported(typeof(Elements.Core.SphericalHarmonicsL4<T>));
        public ValueArgument<T> SH0;
        public ValueArgument<T> SH1;
        public ValueArgument<T> SH2;
        public ValueArgument<T> SH3;
        public ValueArgument<T> SH4;
        public ValueArgument<T> SH5;
        public ValueArgument<T> SH6;
        public ValueArgument<T> SH7;
        public ValueArgument<T> SH8;
        public ValueArgument<T> SH9;
        public ValueArgument<T> SH10;
        public ValueArgument<T> SH11;
        public ValueArgument<T> SH12;
        public ValueArgument<T> SH13;
        public ValueArgument<T> SH14;
        public ValueArgument<T> SH15;
        public ValueArgument<T> SH16;
        public ValueArgument<T> SH17;
        public ValueArgument<T> SH18;
        public ValueArgument<T> SH19;
        public ValueArgument<T> SH20;
        public ValueArgument<T> SH21;
        public ValueArgument<T> SH22;
        public ValueArgument<T> SH23;
        public ValueArgument<T> SH24;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.SphericalHarmonicsL4<T> Compute(ExecutionContext context)
        {
            // All twenty-five inputs are read in index order and passed positionally to the
            // constructor.
            return new Elements.Core.SphericalHarmonicsL4<T>(SH0.ReadValue(context),
            SH1.ReadValue(context),
            SH2.ReadValue(context),
            SH3.ReadValue(context),
            SH4.ReadValue(context),
            SH5.ReadValue(context),
            SH6.ReadValue(context),
            SH7.ReadValue(context),
            SH8.ReadValue(context),
            SH9.ReadValue(context),
            SH10.ReadValue(context),
            SH11.ReadValue(context),
            SH12.ReadValue(context),
            SH13.ReadValue(context),
            SH14.ReadValue(context),
            SH15.ReadValue(context),
            SH16.ReadValue(context),
            SH17.ReadValue(context),
            SH18.ReadValue(context),
            SH19.ReadValue(context),
            SH20.ReadValue(context),
            SH21.ReadValue(context),
            SH22.ReadValue(context),
            SH23.ReadValue(context),
            SH24.ReadValue(context));
        }
    }

    /// <summary> NodeCategory: Math/Spherical Harmonics <para/>
    /// Outputs the coefficients grouped by spherical harnomics.
    /// </summary>
    [NodeOverload("Core.Math.SH.UnpackSH")]
    [NodeCategory("Math/Spherical Harmonics")]
    public class UnpackSH1<T> : VoidNode<ExecutionContext>
        where T : unmanaged, IEquatable<T>
    {
        /// <summary>
        /// This check differs from the pack nodes: validity depends on the element type having a
        /// Coder for SphericalHarmonicsL1, not on SphericalHarmonicsHelper.
        /// </summary>
        public static bool IsValidGenericType => Elements.Core.Coder<Elements.Core.SphericalHarmonicsL1<T>>.IsSupported;
        public ValueArgument<Elements.Core.SphericalHarmonicsL1<T>> SH;
        public readonly ValueOutput<T> SH0;
        public readonly ValueOutput<T> SH1;
        public readonly ValueOutput<T> SH2;
        public readonly ValueOutput<T> SH3;

        /// <summary>
        /// The outputs are bound to this node in the constructor because the fields are readonly
        /// and cannot be assigned later.
        /// </summary>
        public UnpackSH1()
        {
            SH0 = new ValueOutput<T>(this);
            SH1 = new ValueOutput<T>(this);
            SH2 = new ValueOutput<T>(this);
            SH3 = new ValueOutput<T>(this);
        }

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Initializes the node outputs.
        /// </summary>
        protected override void ComputeOutputs(ExecutionContext context)
        {
            // The value is read once, and all four coefficients are written from that same
            // snapshot.
            var value = SH.ReadValue(context);
            SH0.Write(value.sh0, context);
            SH1.Write(value.sh1, context);
            SH2.Write(value.sh2, context);
            SH3.Write(value.sh3, context);
        }
    }
}
