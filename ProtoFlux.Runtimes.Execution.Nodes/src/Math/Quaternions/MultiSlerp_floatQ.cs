/*
 * Slerps along a list of quaternion keys at a float position: the whole part of the position picks
 * two neighbouring keys and the fraction becomes the MathX.Slerp factor. Positions at or outside
 * the ends return the first or last key.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Slerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiSlerp")]
public class MultiSlerp_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public readonly ValueInputList<floatQ> Operands;
    public ValueArgument<float> Lerp;
    public static floatQ OperandsDefault => floatQ.Identity;
    protected override floatQ Compute(ExecutionContext context)
    {
        // With no keys the node returns default(floatQ), not identity.
        if (Operands.Count == 0) return default;
        float pos = 0.ReadValue<float>(context);
        if (pos <= 0f) return Operands.Evaluate(0, context, OperandsDefault);
        if (pos >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, OperandsDefault);
        // Example with 2 keys and pos 0.75: index 0, fraction 0.75, so keys 0 and 1 slerp at 0.75;
        // with 1 key every pos returns that key early.
        int index = (int)pos;
        pos -= index;
        var value = Operands.Evaluate(index, context, OperandsDefault);
        var target = Operands.Evaluate(index + 1, context, OperandsDefault);
        return MathX.Slerp(in value, in target, pos);
    }

    public MultiSlerp_floatQ()
    {
        Operands = new ValueInputList<floatQ>();
    }
}
