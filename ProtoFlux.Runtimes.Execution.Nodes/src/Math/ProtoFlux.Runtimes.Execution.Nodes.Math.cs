#pragma warning disable IDE0008
#pragma warning disable IDE0032
#pragma warning disable IDE0060
#pragma warning disable IDE1006
#pragma warning disable IDE1006
namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    using ProtoFlux.Core;
    using ProtoFlux.Runtimes.Execution;
    using System;
    /// <summary> NodeCategory: Math/Interpolation <para/>
    /// Interpolates between two colors by interpolating the amplitude arithmetically and the rotation with Slerp.
    /// </summary>
    [NodeName("SlerpWithMagnitude", false)]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.SlerpWithMagnitude")]
    public class SlerpWithMagnitude_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        public ValueArgument<Elements.Core.colorX> From;

        public ValueArgument<Elements.Core.colorX> To;

        public ValueArgument<float> Lerp;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            Elements.Core.colorX from = From.ReadValue(context);
            Elements.Core.colorX to = To.ReadValue(context);
            float lerp = Lerp.ReadValue(context);
            return Elements.Core.MathX.SlerpWithMagnitude(from, to, lerp);
        }
    }

    /// <summary> NodeCategory: Math/Interpolation <para/>
    /// Interpolates between a list of values by interpolating the amplitude arithmetically and the rotation with Slerp.
    /// </summary>
    [NodeName("SlerpWithMagnitude", false)]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.MultiSlerpWithMagnitude")]
    public class MultiSlerpWithMagnitude_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        public readonly ValueInputList<Elements.Core.colorX> Operands = new ValueInputList<Elements.Core.colorX>();

        public ValueArgument<float> Lerp;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            // With no operands there is nothing to interpolate between, so the node yields the
            // default color rather than evaluating an empty list.
            if (Operands.Count == 0)
                return default;
            float n = Lerp.ReadValue(context);
            // NaN fails every comparison below, so without this check it would fall through to the
            // cast to int and produce an unpredictable index.
            if (float.IsNaN(n))
                return Elements.Core.colorX.NaN;
            // Lerp is a position along the list, not a 0..1 fraction: 0 is the first operand and
            // Count - 1 the last, and anything outside that range clamps to the nearest end.
            if (n <= 0)
                return Operands.Evaluate(0, context);
            else if (n >= Operands.Count - 1)
                return Operands.Evaluate(Operands.Count - 1, context);
            // The integer part picks the segment and the remainder is the blend within it. For
            // example, 2.25 with five operands blends operands 2 and 3 at 0.25. The clamps above
            // keep index + 1 within the list.
            int index = (int)n;
            n -= index;
            Elements.Core.colorX p0 = Operands.Evaluate(index, context, default);
            Elements.Core.colorX p1 = Operands.Evaluate(index + 1, context, default);
            return Elements.Core.MathX.SlerpWithMagnitude(p0, p1, n);
        }
    }

    /// <summary> NodeCategory: Math <para/>
    /// Returns the Nth root of the given value.
    /// </summary>
    [NodeName("n√x", false)]
    [NodeOverload("Core.Math.NthRoot")]
    [NodeCategory("Math")]
    public class NthRoot_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        public ValueArgument<Elements.Core.colorX> Value;
        public ValueArgument<float> N;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            Elements.Core.colorX value = Value.ReadValue(context);
            float n = N.ReadValue(context);
            // The root is taken as a power of 1/n, so n = 2 gives a square root. With n = 0 the
            // exponent becomes infinite instead of throwing an error.
            return Elements.Core.MathX.Pow(value, 1.0f / n);
        }
    }

    /// <summary> NodeCategory: Math <para/>
    /// Finds the average value of the two
    /// </summary>
    [NodeName("Avg", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Avg")]
    public class Avg_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        public ValueArgument<Elements.Core.colorX> A;
        public ValueArgument<Elements.Core.colorX> B;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            Elements.Core.colorX a = A.ReadValue(context);
            Elements.Core.colorX b = B.ReadValue(context);
            return Elements.Core.MathX.Average(a, b);
        }
    }

    /// <summary> NodeCategory: Math <para/>
    /// Finds the average value of a number of values
    /// </summary>
    [NodeName("Avg", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.AvgMulti")]
    public partial class AvgMulti_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        /// <summary>
        /// The colors to average.
        /// </summary>
        public readonly ValueArgumentList<Elements.Core.colorX> Operands = new ValueArgumentList<Elements.Core.colorX>();

        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            if (Operands.Count == 0)
            {
                return default(Elements.Core.colorX);
            }
            Elements.Core.colorX sum = Operands.ReadValue(0, context);
            for (int i = 1; i < Operands.Count; i++)
            {
                sum += Operands.ReadValue(i, context);
            }
            return sum / (float)Operands.Count;
        }
    }

    /// <summary> NodeCategory: Math <para/>
    /// Repeats the input between 0 and 1.
    /// </summary>
    [NodeName("Repeat 01", false)]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Repeat01")]
    public class Repeat01_ColorX : ValueFunctionNode<ExecutionContext, Elements.Core.colorX>
    {
        public ValueArgument<Elements.Core.colorX> Value;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override Elements.Core.colorX Compute(ExecutionContext context)
        {
            Elements.Core.colorX value = Value.ReadValue(context);
            // This wraps into [0..1) by taking the remainder modulo 1.0, so 1.25 becomes 0.25.
            return Elements.Core.MathX.Repeat(value, 1.0f);
        }
    }
}
