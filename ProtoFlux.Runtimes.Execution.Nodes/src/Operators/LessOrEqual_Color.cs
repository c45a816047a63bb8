/*
 * Node that compares two colors with the color <= operator and outputs the bool4 it returns, not a
 * single bool.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Color", null)]
    [NodeName("≤", true)]
    [NodeOverload("Core.Operators.LessOrEqual")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class LessOrEqual_Color : ValueFunctionNode<ExecutionContext, bool4>
    {
        public ValueArgument<color> A;
        public ValueArgument<color> B;

        protected override bool4 Compute(ExecutionContext context)
        {
            // Both sides are evaluated without a fallback argument, A first.
            return A.Evaluate(context) <= B.Evaluate(context);
        }
    }
}
