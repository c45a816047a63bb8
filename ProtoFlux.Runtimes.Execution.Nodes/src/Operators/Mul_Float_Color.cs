/*
 * Node that scales a color by a float with the float * color operator. FeatureUpgradeReplacement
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
    public class Mul_Float_Color : ValueFunctionNode<ExecutionContext, color>
    {
        public ValueArgument<float> A;
        public ValueArgument<color> B;

        public static float ADefault => 1f;
        /// <summary>
        /// The declared default factor A is 1 rather than zero, so the default pair is 1 * White.
        /// </summary>
        public static color BDefault => color.White;

        protected override color Compute(ExecutionContext context)
        {
            return A.Evaluate(context) * B.Evaluate(context);
        }
    }
}
