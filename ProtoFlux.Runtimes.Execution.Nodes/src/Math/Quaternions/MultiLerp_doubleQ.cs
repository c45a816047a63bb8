/*
 * Treats a list of double-precision quaternions as evenly spaced keys and blends the two around a
 * float position: the whole part picks the pair and the fraction blends them. Positions at or
 * beyond either end return that end key.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Quaternions;

[NodeName("Lerp", false)]
[NodeCategory("Math/Interpolation")]
[NodeOverload("Core.Math.MultiLerp")]
public class MultiLerp_doubleQ : ValueFunctionNode<ExecutionContext, doubleQ>
{
    public readonly ValueInputList<doubleQ> Operands;
    public ValueArgument<float> Lerp;
    public static doubleQ OperandsDefault => doubleQ.Identity;
    protected override doubleQ Compute(ExecutionContext context)
    {
        // An empty list returns default(doubleQ), not OperandsDefault.
        if (Operands.Count == 0) return default;
        // Slot 0 is Lerp here, since Operands is an input list rather than a ValueArgument.
        float pos = 0.ReadValue<float>(context);
        if (pos <= 0f) return Operands.Evaluate(0, context, OperandsDefault);
        if (pos >= Operands.Count - 1) return Operands.Evaluate(Operands.Count - 1, context, OperandsDefault);
        // Example with 3 keys and pos 1.25: index 1, fraction 0.25, so keys 1 and 2 blend at 0.25;
        // index + 1 stays in range because pos is below Count - 1 here.
        int index = (int)pos;
        pos -= index;
        var value = Operands.Evaluate(index, context, OperandsDefault);
        var target = Operands.Evaluate(index + 1, context, OperandsDefault);
        return MathX.Lerp(in value, in target, pos);
    }

    public MultiLerp_doubleQ()
    {
        Operands = new ValueInputList<doubleQ>();
    }
}
