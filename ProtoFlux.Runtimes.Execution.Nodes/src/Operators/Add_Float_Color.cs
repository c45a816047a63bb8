/*
 * Node that adds a color to a float with the float + color operator. FeatureUpgradeReplacement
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
    public class Add_Float_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<float> A;
        public ValueArgument<color> B;

        protected override color Compute(ExecutionContext context)
        {
            // Operand order follows the inputs: float A on the left, color B on the right.
            return A.Evaluate(context) + B.Evaluate(context);
        }
    }
}
