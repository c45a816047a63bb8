/*
 * Node that splits a color into four float outputs. It returns nothing and instead writes each
 * channel to its own ValueOutput in ComputeOutputs. The constructor creates the outputs and binds
 * them to this node, and one evaluation of V fills all of them.
 */
using Elements.Core;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Colors/Packing")]
    [NodeName("Unpack rgba")]
    [NodeOverload("Core.Operators.Unpack4")]
    [FeatureUpgradeReplacement("ColorManagement", 0, "Color", "ColorX")]
    public class Unpack_Color : VoidNode<ExecutionContext>
    {
        public ValueArgument<color> V;

        public readonly ValueOutput<float> R;
        public readonly ValueOutput<float> G;
        public readonly ValueOutput<float> B;
        public readonly ValueOutput<float> A;

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // V is evaluated once, with default as its fallback argument, and all four writes read
            // from that single value.
            color vector = V.Evaluate(context, default);
            R.Write(vector.r, context);
            G.Write(vector.g, context);
            B.Write(vector.b, context);
            A.Write(vector.a, context);
        }

        /// <summary>
        /// The readonly output fields can only be assigned here, so any new output needs both a
        /// field and a line in this constructor.
        /// </summary>
        public Unpack_Color()
        {
            R = new ValueOutput<float>(this);
            G = new ValueOutput<float>(this);
            B = new ValueOutput<float>(this);
            A = new ValueOutput<float>(this);
        }
    }
}
