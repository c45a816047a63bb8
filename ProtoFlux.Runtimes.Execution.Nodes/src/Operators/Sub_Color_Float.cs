/*
 * Node that subtracts a float from a color with the color - float operator.
 * FeatureUpgradeReplacement ties it to the ColorManagement feature and to the Color and ColorX
 * names.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("-", true)]
    [NodeOverload("Core.Operators.Sub")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Sub_Color_Float : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<color> A;
        public ValueArgument<float> B;

        protected override color Compute(ExecutionContext context)
        {
            // Order matters for subtraction: color A is the minuend.
            return A.Evaluate(context) - B.Evaluate(context);
        }
    }
}
