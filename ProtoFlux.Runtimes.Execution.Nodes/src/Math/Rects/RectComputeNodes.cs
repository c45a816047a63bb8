/*
 * Three value nodes each build a Rect from inputs evaluated against the execution context in
 * Compute. They differ only in how the rectangle is described: X, Y, Width and Height floats, a
 * Position and Size pair of float2 vectors, or Min and Max corner vectors. The classes share no
 * state.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes;
using System;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Math.Rects;

[NodeCategory("Math/Rects")]
public class RectFromXYWH : ValueFunctionNode<ExecutionContext, Rect>
{
    public ValueArgument<float> X;
    public ValueArgument<float> Y;
    public ValueArgument<float> Width;
    public ValueArgument<float> Height;

    protected override Rect Compute(ExecutionContext context)
    {
        return new Rect(X.Evaluate(context), Y.Evaluate(context), Width.Evaluate(context), Height.Evaluate(context));
    }
}

[NodeCategory("Math/Rects")]
public class RectFromPositionSize : ValueFunctionNode<ExecutionContext, Rect>
{
    public ValueArgument<float2> Position;
    public ValueArgument<float2> Size;

    protected override Rect Compute(ExecutionContext context)
    {
        float2 pos = Position.Evaluate(context);
        float2 size = Size.Evaluate(context);
        // The evaluated vectors go into locals first because this Rect constructor takes its
        // arguments by ref.
        return new Rect(ref pos, ref size);
    }
}

[NodeCategory("Math/Rects")]
public class RectFromMinMax : ValueFunctionNode<ExecutionContext, Rect>
{
    public ValueArgument<float2> Min;
    public ValueArgument<float2> Max;

    protected override Rect Compute(ExecutionContext context)
    {
        float2 min = Min.Evaluate(context);
        float2 max = Max.Evaluate(context);
        // FromMinMax also takes ref parameters, which is why min and max are copied to locals
        // before the call.
        return Rect.FromMinMax(ref min, ref max);
    }
}
