/*
 * Node that splits a colorX into four float channel outputs plus a ColorProfile output. It returns
 * nothing and instead writes each part to its own ValueOutput in ComputeOutputs. The constructor
 * creates the outputs and binds them to this node.
 */
using Elements.Core;
using Renderite.Shared;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;


namespace ProtoFlux.Runtimes.Execution.Nodes.Operators
{
    [NodeCategory("Colors/Packing")]
    [NodeName("Unpack rgba")]
    [NodeOverload("Core.Operators.Unpack4")]
    public class Unpack_ColorX : VoidNode<ExecutionContext>
    {
        public ValueArgument<colorX> V;

        public readonly ValueOutput<float> R;
        public readonly ValueOutput<float> G;
        public readonly ValueOutput<float> B;
        public readonly ValueOutput<float> A;
        public readonly ValueOutput<ColorProfile> Profile;

        protected override void ComputeOutputs(ExecutionContext context)
        {
            // V is evaluated once, with default as its fallback argument, and all five writes read
            // from that single value.
            colorX vector = V.Evaluate(context, default);
            R.Write(vector.r, context);
            G.Write(vector.g, context);
            B.Write(vector.b, context);
            A.Write(vector.a, context);
            // The profile is written alongside the channels, so Pack_ColorX can rebuild the same
            // colorX from these outputs.
            Profile.Write(vector.profile, context);
        }

        /// <summary>
        /// The readonly output fields can only be assigned here, so any new output needs both a
        /// field and a line in this constructor.
        /// </summary>
        public Unpack_ColorX()
        {
            R = new ValueOutput<float>(this);
            G = new ValueOutput<float>(this);
            B = new ValueOutput<float>(this);
            A = new ValueOutput<float>(this);
            Profile = new ValueOutput<ColorProfile>(this);
        }
    }
}
