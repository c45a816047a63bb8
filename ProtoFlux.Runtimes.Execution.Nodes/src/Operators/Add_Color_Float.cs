/*
 * Node that adds a float to a color with the color + float operator. FeatureUpgradeReplacement
 * ties it to the ColorManagement feature and to the Color and ColorX names.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeName("+", true)]
    [NodeCategory("Operators")]
    [NodeOverload("Core.Operators.Add")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Add_Color_Float : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<color> A;
        public ValueArgument<float> B;

        protected override color Compute(ExecutionContext context)
        {
            // A is evaluated before B, and neither has a fallback argument.
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }
}
