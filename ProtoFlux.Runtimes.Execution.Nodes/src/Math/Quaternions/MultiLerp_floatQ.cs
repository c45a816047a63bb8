/*
 * Blends along a list of single-precision quaternion keys at a float position: the integer part
 * selects a neighbouring pair and the fraction is the Lerp factor between them. Positions at or
 * beyond either end clamp to that end key.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiLerp")]
public class MultiLerp_floatQ : ValueFunctionNode<ExecutionContext, floatQ>
{
    public readonly ValueInputList<floatQ> Operands;
    public ValueArgument<float> Lerp;
    public static floatQ OperandsDefault => floatQ.Identity;
    protected override floatQ Compute(ExecutionContext context)
    {
        // An empty list yields default(floatQ) rather than the identity held in OperandsDefault.
        if (Operands.Count == 0) return default;
        float pos = 0.ReadValue<float>(context);
        // Each Evaluate call falls back to OperandsDefault, identity, for that list entry.
        if (pos <= 0f) return Operands.Evaluate(0, context, OperandsDefault);
        if (pos >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, OperandsDefault);
        // Example with 4 keys and pos 2.5: index 2, fraction 0.5, so keys 2 and 3 blend halfway;
        // pos 3 or more returns key 3 before reaching here.
        int index = (int)pos;
        pos -= index;
        var value = Operands.Evaluate(index, context, OperandsDefault);
        var target = Operands.Evaluate(index + 1, context, OperandsDefault);
        return MathX.Lerp(in value, in target, pos);
    }

    public MultiLerp_floatQ()
    {
        Operands = new ValueInputList<floatQ>();
    }
}
