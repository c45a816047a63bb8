/*
 * Wraps MathX functions on float2 vectors as graph nodes, each a ValueFunctionNode that produces a
 * value when asked. Each Compute reads its ValueArgument inputs through Evaluate against the
 * ExecutionContext it was given, in field order, and passes them straight to one MathX call. No
 * class holds state beyond its input fields, and no node depends on another node in this file.
 * Classes that share a NodeOverload key differ only in whether each input is a float or a float2.
 * The three rounding-to-int nodes point to their Legacy counterparts through
 * FeatureUpgradeReplacement.
 */
using System;
using System.Linq;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math
{
    [NodeName("√n")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Sqrt")]
    public class Sqrt_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        /// <summary>
        /// The only input; Compute calls N.Evaluate each time it runs, and the class keeps no copy
        /// of the result between calls.
        /// </summary>
        public ValueArgument<float2> N;

        /// <summary>
        /// Returns whatever MathX.Sqrt gives for the evaluated vector; the node adds no range
        /// check, so negative components reach MathX unchanged.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Sqrt(n);
        }
    }

    [NodeName("e<sup>n")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Exp")]
    public class Exp_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Exp(n);
        }
    }

    [NodeName("Log<sub>e")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Log")]
    public class Log_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Uses the one-argument MathX.Log; the LogN nodes further down call the two-argument form
        /// with an explicit base.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Log(n);
        }
    }

    [NodeName("Log<sub>e10")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Log10")]
    public class Log10_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Passes the input unchanged to MathX.Log10, with no guard for zero or negative
        /// components.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Log10(n);
        }
    }

    [NodeName("Clamp01")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Clamp01")]
    public class Clamp01_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// The node sets no bounds of its own; both limits come from MathX.Clamp01.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Clamp01(n);
        }
    }

    [NodeName("Round")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Round")]
    public class Round_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Output stays float2; the Round To Int node below takes the same input but returns int2.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Round(n);
        }
    }

    [NodeName("Ceil")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Ceil")]
    public class Ceil_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Output stays float2, unlike CeilToInt, which returns int2 from the same input.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Ceil(n);
        }
    }

    [NodeName("Floor")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Floor")]
    public class Floor_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Output stays float2, unlike FloorToInt, which returns int2 from the same input.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.Floor(n);
        }
    }

    [NodeName("Sign")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Sign")]
    public class Sign_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Sign is the only node here that does not pass its input straight through to MathX.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            float2 n = N.Evaluate(context);
            // FilterNaN runs first, so Sign receives the filtered vector; its second argument is
            // default(float2), a vector with both components zero.
            n = MathX.FilterNaN(n, default(float2));
            return MathX.Sign(n);
        }
    }

    /// <summary>
    /// The replacement type named here, LegacyRoundToInt_Float2, has the same float2 input N and
    /// int2 output, so the two classes differ only in the MathX method they call.
    /// </summary>
    [FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyRoundToInt_Float2))]
    [NodeName("Round To Int")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.RoundToInt")]
    public class RoundToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        /// <summary>
        /// Returns int2, so the rounded components leave the node as integers instead of floats.
        /// </summary>
        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.RoundToInt(n);
        }
    }

    /// <summary>
    /// Paired with LegacyCeilToInt_Float2 in the same way; both take a float2 N and return int2.
    /// </summary>
    [FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyCeilToInt_Float2))]
    [NodeName("CeilToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.CeilToInt")]
    public class CeilToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.CeilToInt(n);
        }
    }

    /// <summary>
    /// Paired with LegacyFloorToInt_Float2; both take a float2 N and return int2.
    /// </summary>
    [FeatureUpgradeReplacement("NetCore", 0, typeof(LegacyFloorToInt_Float2))]
    [NodeName("FloorToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.FloorToInt")]
    public class FloorToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.FloorToInt(n);
        }
    }

    /// <summary>
    /// Has its own overload key, Core.Math.LegacyRoundToInt, separate from Core.Math.RoundToInt,
    /// and calls MathX.LegacyRoundToInt.
    /// </summary>
    [NodeName("LegacyRoundToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LegacyRoundToInt")]
    public class LegacyRoundToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.LegacyRoundToInt(n);
        }
    }

    /// <summary>
    /// Legacy counterpart named by CeilToInt_Float2's replacement attribute; its only difference is
    /// the MathX method it calls.
    /// </summary>
    [NodeName("LegacyCeilToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LegacyCeilToInt")]
    public class LegacyCeilToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.LegacyCeilToInt(n);
        }
    }

    /// <summary>
    /// Legacy counterpart named by FloorToInt_Float2's replacement attribute; its only difference
    /// is the MathX method it calls.
    /// </summary>
    [NodeName("LegacyFloorToInt")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LegacyFloorToInt")]
    public class LegacyFloorToInt_Float2 : ValueFunctionNode<ExecutionContext, int2>
    {
        public ValueArgument<float2> N;

        protected override int2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            return MathX.LegacyFloorToInt(n);
        }
    }

    [NodeName("Atan2")]
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        /// <summary>
        /// Y is declared, evaluated and passed before X, matching the argument order of
        /// MathX.Atan2(Y, X).
        /// </summary>
        public ValueArgument<float2> Y;
        public ValueArgument<float2> X;

        protected override float2 Compute(ExecutionContext context)
        {
            // The locals reuse the field names, so the fields have to be reached through "this.";
            // without it the locals would refer to themselves.
            var Y = this.Y.Evaluate(context);
            var X = this.X.Evaluate(context);
            return MathX.Atan2(Y, X);
        }
    }

    /// <summary>
    /// Shares the Core.Math.Atan2 key with Atan2_Float2 but has no NodeName; only the type of X
    /// differs.
    /// </summary>
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> Y;
        public ValueArgument<float> X;

        /// <summary>
        /// Example: with Y = (1, 2) and X = 3, the call has the static types MathX.Atan2(float2,
        /// float), so C# binds the overload from those types.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var Y = this.Y.Evaluate(context);
            var X = this.X.Evaluate(context);
            return MathX.Atan2(Y, X);
        }
    }

    /// <summary>
    /// Mirror of the previous node: a scalar Y with a float2 X, still producing a float2.
    /// </summary>
    [NodeCategory("Math/Trigonometry")]
    [NodeOverload("Core.Math.Atan2")]
    public class Atan2_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float> Y;
        public ValueArgument<float2> X;

        protected override float2 Compute(ExecutionContext context)
        {
            var Y = this.Y.Evaluate(context);
            var X = this.X.Evaluate(context);
            return MathX.Atan2(Y, X);
        }
    }

    [NodeName("n<sup>y")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float2> Power;

        /// <summary>
        /// Base N and exponent Power are evaluated in that order and passed to MathX.Pow in the
        /// same order.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var power = Power.Evaluate(context);
            return MathX.Pow(n, power);
        }
    }

    /// <summary>
    /// Raises the float2 base to a single float power; shares the Core.Math.Pow key with the other
    /// two Pow nodes.
    /// </summary>
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float> Power;

        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var power = Power.Evaluate(context);
            return MathX.Pow(n, power);
        }
    }

    /// <summary>
    /// Scalar base with a float2 exponent; the result is float2 because Power is the vector.
    /// </summary>
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.Pow")]
    public class Pow_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float> N;
        public ValueArgument<float2> Power;

        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var power = Power.Evaluate(context);
            return MathX.Pow(n, power);
        }
    }

    [NodeName("Log<sub>N")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LogN")]
    public class LogN_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float2> Base;

        /// <summary>
        /// The value comes first and the base second, both here and in the call to the two-argument
        /// MathX.Log.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var b = Base.Evaluate(context);
            return MathX.Log(n, b);
        }
    }

    /// <summary>
    /// A float2 value with one float base; same overload key as LogN_Float2.
    /// </summary>
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LogN")]
    public class LogN_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float> Base;

        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var b = Base.Evaluate(context);
            return MathX.Log(n, b);
        }
    }

    /// <summary>
    /// A scalar value with a float2 base; the output is float2 because Base is a vector.
    /// </summary>
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.LogN")]
    public class LogN_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float> N;
        public ValueArgument<float2> Base;

        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var b = Base.Evaluate(context);
            return MathX.Log(n, b);
        }
    }

    [NodeName("Ping Pong")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.PingPong")]
    public class PingPong_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float2> Length;

        /// <summary>
        /// Calls MathX.PingPongSafe rather than a plain PingPong, so any handling of a zero or
        /// negative Length is left to that method.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var length = Length.Evaluate(context);
            return MathX.PingPongSafe(n, length);
        }
    }

    [NodeCategory("Math")]
    [NodeOverload("Core.Math.PingPong")]
    public class PingPong_Float2_Float : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> N;
        public ValueArgument<float> Length;

        /// <summary>
        /// Same as PingPong_Float2 but with one float Length for both components.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var length = Length.Evaluate(context);
            return MathX.PingPongSafe(n, length);
        }
    }

    [NodeCategory("Math")]
    [NodeOverload("Core.Math.PingPong")]
    public class PingPong_Float_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float> N;
        public ValueArgument<float2> Length;

        /// <summary>
        /// A scalar N against a float2 Length; the result is float2.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var n = N.Evaluate(context);
            var length = Length.Evaluate(context);
            return MathX.PingPongSafe(n, length);
        }
    }

    [NodeName("Is Between")]
    [NodeCategory("Math")]
    [NodeOverload("Core.Math.IsBetween")]
    public class IsBetween_Float2 : ValueFunctionNode<ExecutionContext, bool>
    {
        public ValueArgument<float2> Value;
        public ValueArgument<float2> Min;
        public ValueArgument<float2> Max;

        /// <summary>
        /// Reduces three float2 inputs to one bool, so how the two components combine is decided by
        /// MathX.IsBetween.
        /// </summary>
        protected override bool Compute(ExecutionContext context)
        {
            var value = Value.Evaluate(context);
            var min = Min.Evaluate(context);
            // Min and Max are passed as wired; the node does not swap them when Min is greater
            // than Max.
            var max = Max.Evaluate(context);
            return MathX.IsBetween(value, min, max);
        }
    }

    [NodeName("Inverse Lerp")]
    [NodeCategory("Math/Interpolation")]
    [NodeOverload("Core.Math.InverseLerp")]
    public class InverseLerp_Float2 : ValueFunctionNode<ExecutionContext, float2>
    {
        public ValueArgument<float2> From;
        public ValueArgument<float2> To;
        public ValueArgument<float2> Value;

        /// <summary>
        /// From, To and Value are evaluated and passed to MathX.InverseLerp in that same order, so
        /// rewiring From and To changes the result.
        /// </summary>
        protected override float2 Compute(ExecutionContext context)
        {
            var from = From.Evaluate(context);
            var to = To.Evaluate(context);
            var value = Value.Evaluate(context);
            // No check for From equal to To is made here; that case goes to MathX as it is.
            return MathX.InverseLerp(from, to, value);
        }
    }

    [NodeName("Delta Angle")]
    [NodeCategory("Math/Vectors")]
    [NodeOverload("Core.Math.VectorDeltaAngle")]
    public class VectorDeltaAngle_Float2 : ValueFunctionNode<ExecutionContext, float>
    {
        public ValueArgument<float2> From;
        public ValueArgument<float2> To;

        /// <summary>
        /// Returns a single float for a pair of float2 vectors, not a per-component float2 like
        /// most nodes in this file.
        /// </summary>
        protected override float Compute(ExecutionContext context)
        {
            var from = From.Evaluate(context);
            var to = To.Evaluate(context);
            return MathX.DeltaAngle(from, to);
        }
    }

    /// <summary>
    /// Same inputs as Delta Angle but its own overload key, and calls DeltaAngleRad, so the result
    /// is in radians.
    /// </summary>
    [NodeName("Delta Angle Rad")]
    [NodeCategory("Math/Vectors")]
    [NodeOverload("Core.Math.VectorDeltaAngleRad")]
    public class VectorDeltaAngleRad_Float2 : ValueFunctionNode<ExecutionContext, float>
    {
        public ValueArgument<float2> From;
        public ValueArgument<float2> To;

        /// <summary>
        /// Keeps the same From-then-To order as Delta Angle, so the two nodes take identical
        /// wiring.
        /// </summary>
        protected override float Compute(ExecutionContext context)
        {
            var from = From.Evaluate(context);
            var to = To.Evaluate(context);
            return MathX.DeltaAngleRad(from, to);
        }
    }
}
