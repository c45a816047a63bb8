/*
 * Node that subtracts a color from a float with the float - color operator.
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
    public class Sub_Float_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<float> A;
        public ValueArgument<color> B;

        protected override color Compute(ExecutionContext context)
        {
            // Order matters for subtraction: float A is the minuend.
            return A.Evaluate(context) - B.Evaluate(context);
        }
    }
}
