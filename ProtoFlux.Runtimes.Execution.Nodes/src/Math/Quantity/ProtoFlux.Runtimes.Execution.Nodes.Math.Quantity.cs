#pragma warning disable IDE0008
#pragma warning disable IDE0032
#pragma warning disable IDE0060
#pragma warning disable IDE1006
#pragma warning disable IDE1006
namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quantity
{
    using ProtoFlux.Core;
    using ProtoFlux.Runtimes.Execution;
    using System;
    using Elements.Quantity;
    /// <summary> NodeCategory: Math/Quantity <para/>
    /// **scope** Format quantities like `90m` into formatted decimal fashion.
    /// </summary>
    [NodeCategory("Math/Quantity")]
    public class FormatQuantity<U> : ObjectFunctionNode<ExecutionContext, string>
        where U : unmanaged, IQuantity<U>
    {
        public ValueArgument<U> Value;
        public ObjectArgument<string> FormatUnit;
        public ObjectArgument<string> FormatNumber;
        public ValueArgument<bool> UseLongNames;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override string Compute(ExecutionContext context)
        {
            U v = Value.ReadValue(context);
            var formatNumber = FormatNumber.ReadObject(context);
            var useLongNames = UseLongNames.ReadValue(context);
            // If the unit name does not resolve to a unit of this quantity type, the node falls
            // back to automatic unit selection rather than failing.
            if (QuantityHelper.GetUnitByName<U>(FormatUnit.ReadObject(context)) is Unit<U> unit)
                return v.FormatAs(unit, formatNumber, useLongNames);
            return v.FormatAuto(formatNumber, useLongNames);
        }
    }

    /// <summary> NodeCategory: Math/Quantity <para/>
    /// **scope** Parse quantities like `90m` from string inputs.
    /// </summary>
    [NodeCategory("Math/Quantity")]
    public class ParseQuantity<U> : VoidNode<ExecutionContext>
        where U : unmanaged, IQuantity<U>
    {
        public ObjectArgument<string> Str;
        public ObjectArgument<string> DefaultUnit;
        public readonly ValueOutput<U> Value;
        public readonly ValueOutput<bool> IsParsed;

        public ParseQuantity()
        {
            Value = new ValueOutput<U>(this);
            IsParsed = new ValueOutput<bool>(this);
        }

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Initializes the node outputs.
        /// </summary>
        protected override void ComputeOutputs(ExecutionContext context)
        {
            var text = Str.ReadObject(context);
            // Null or empty text skips parsing and goes straight to the unparsed outputs.
            if (!string.IsNullOrEmpty(text))
            {
                var defaultUnit = DefaultUnit.ReadObject(context);
                // When no default unit resolves, null is passed, so text without an explicit unit
                // depends on how TryParse handles a missing default.
                if (Unit<U>.TryParse(text, out U value, QuantityHelper.GetUnitByName<U>(defaultUnit) as Unit<U>))
                {
                    IsParsed.Write(true, context);
                    Value.Write(value, context);
                    return;
                }
            }
            // Both outputs are always written, so a failed parse resets Value to default instead
            // of leaving a stale result from an earlier evaluation.
            IsParsed.Write(false, context);
            Value.Write(default, context);
        }
    }

    /// <summary> NodeCategory: Math/Quantity
    /// </summary>
    [NodeCategory("Math/Quantity")]
    public partial class BaseValue<U> : ValueFunctionNode<ExecutionContext, double>
        where U : unmanaged, IQuantity<U>
    {
        /// <summary>
        /// The quantity whose value in its base unit is the result.
        /// </summary>
        public ValueArgument<U> Value;

        protected override double Compute(ExecutionContext context) => Value.ReadValue(context).BaseValue;
    }

    /// <summary> NodeCategory: Math/Quantity
    /// </summary>
    [NodeCategory("Math/Quantity")]
    public class FromBaseValue<U> : ValueFunctionNode<ExecutionContext, U>
        where U : unmanaged, IQuantity<U>
    {
        public ValueArgument<double> BaseValue;

        /// <summary> Is invoked by the runtime when the node is evaluated. <para/>
        /// Computes the mathematical result of this node.
        /// </summary>
        protected override U Compute(ExecutionContext context)
        {
            // New is an instance method, so a default instance is used only to build a new
            // quantity from the base-unit value.
            U value = default;
            return value.New(BaseValue.ReadValue(context));
        }
    }
}
