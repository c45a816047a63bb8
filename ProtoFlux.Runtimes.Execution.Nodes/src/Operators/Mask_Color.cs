/*
 * Node that combines the OnTrue and OnFalse colors under a bool4 mask by calling color.Mask, with
 * OnTrue as the receiver and OnFalse as the argument.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("Mask")]
    [NodeOverload("Core.Operators.Mask")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Mask_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<color> OnTrue;
        public ValueArgument<color> OnFalse;
        public ValueArgument<bool4> Mask;

        protected override color Compute(ExecutionContext context)
        {
            color a = OnTrue.Evaluate(context, default);
            // The inputs are evaluated in the order OnTrue, Mask, OnFalse, and each passes default
            // as its fallback argument.
            bool4 mask = Mask.Evaluate(context, default);
            color b = OnFalse.Evaluate(context, default);
            // b is passed as an in parameter, a read-only reference.
            return a.Mask(mask, in b);
        }
    }
}
