/*
 * Node that divides a float by a color with the float / color operator. FeatureUpgradeReplacement
 * ties it to the ColorManagement feature and to the Color and ColorX names.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("÷", true)]
    [NodeOverload("Core.Operators.Div")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Div_Float_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<float> A;
        public ValueArgument<color> B;

        public static float ADefault => 1f;
        /// <summary>
        /// With both declared defaults the expression is 1 / White, so the default divisor is not a
        /// zero color.
        /// </summary>
        public static color BDefault => color.White;

        protected override color Compute(ExecutionContext context)
        {
            return A.Evaluate(context) / B.Evaluate(context);
        }
    }
}
