/*
 * Node that scales a color by a float with the color * float operator. FeatureUpgradeReplacement
 * ties it to the ColorManagement feature and to the Color and ColorX names.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Operators")]
    [NodeName("×", true)]
    [NodeOverload("Core.Operators.Mul")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Mul_Color_Float : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<color> A;
        public ValueArgument<float> B;

        public static color ADefault => color.White;
        /// <summary>
        /// The declared default factor is 1 rather than zero, so the default pair is White * 1.
        /// </summary>
        public static float BDefault => 1f;

        protected override color Compute(ExecutionContext context)
        {
            return A.Evaluate(context) * B.Evaluate(context);
        }
    }
}
