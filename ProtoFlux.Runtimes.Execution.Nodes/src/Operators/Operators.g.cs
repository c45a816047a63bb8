namespace ProtoFlux.Runtimes.Execution.Nodes.Operators;

[global::ProtoFlux.Core.NodeCategory("Operators/Packing")]
[global::ProtoFlux.Core.NodeName("Unpack xy", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Sbyte2 : global::ProtoFlux.Runtimes.Execution.VoidNode<ExecutionContext>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.sbyte2> V;

    public readonly global::ProtoFlux.Core.ValueOutput<sbyte> X;
    public readonly global::ProtoFlux.Core.ValueOutput<sbyte> Y;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        global::Elements.Core.sbyte2 v = this.V.ReadValue(context);
        X.Write(v.x, context);
        Y.Write(v.y, context);
    }
    public Unpack_Sbyte2() : base()
    {
        X = new global::ProtoFlux.Core.ValueOutput<sbyte>(this);
        Y = new global::ProtoFlux.Core.ValueOutput<sbyte>(this);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Packing")]
[global::ProtoFlux.Core.NodeName("Pack xy", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Pack2")]
public class Pack_Short2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.short2>
{
    public global::ProtoFlux.Core.ValueArgument<short> X;
    public global::ProtoFlux.Core.ValueArgument<short> Y;

    protected override global::Elements.Core.short2 Compute(ExecutionContext context)
    {
        return new global::Elements.Core.short2(
            this.X.ReadValue(context),
            this.Y.ReadValue(context)
        );
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Packing")]
[global::ProtoFlux.Core.NodeName("Unpack xy", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Short2 : global::ProtoFlux.Runtimes.Execution.VoidNode<ExecutionContext>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.short2> V;

    public readonly global::ProtoFlux.Core.ValueOutput<short> X;
    public readonly global::ProtoFlux.Core.ValueOutput<short> Y;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        global::Elements.Core.short2 v = this.V.ReadValue(context);
        X.Write(v.x, context);
        Y.Write(v.y, context);
    }
    public Unpack_Short2() : base()
    {
        X = new global::ProtoFlux.Core.ValueOutput<short>(this);
        Y = new global::ProtoFlux.Core.ValueOutput<short>(this);
    }
}

[global::ProtoFlux.Core.NodeOverload("Core.Operators.Pack2")]
[global::ProtoFlux.Core.NodeCategory("Operators/Packing")]
[global::ProtoFlux.Core.NodeName("Pack xy", false)]
public class Pack_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<int> X;
    public global::ProtoFlux.Core.ValueArgument<int> Y;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return new global::Elements.Core.int2(
            this.X.ReadValue(context),
            this.Y.ReadValue(context)
        );
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Packing")]
[global::ProtoFlux.Core.NodeName("Unpack xy", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Unpack2")]
public class Unpack_Int2 : global::ProtoFlux.Runtimes.Execution.VoidNode<ExecutionContext>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> V;

    public readonly global::ProtoFlux.Core.ValueOutput<int> X;
    public readonly global::ProtoFlux.Core.ValueOutput<int> Y;

    protected override void ComputeOutputs(ExecutionContext context)
    {
        global::Elements.Core.int2 v = this.V.ReadValue(context);
        X.Write(v.x, context);
        Y.Write(v.y, context);
    }
    public Unpack_Int2() : base()
    {
        X = new global::ProtoFlux.Core.ValueOutput<int>(this);
        Y = new global::ProtoFlux.Core.ValueOutput<int>(this);
    }
}

[global::ProtoFlux.Core.NodeName("+", true)]
[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Add")]
public class Add_Int2_Int : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<int> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) + this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeName("+", true)]
[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Add")]
public class Add_Int_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<int> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) + this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("-", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Sub")]
public class Sub_Int2_Int : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<int> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) - this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("-", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Sub")]
public class Sub_Int_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<int> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) - this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("×", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Mul")]
public class Mul_Int2_Int : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public static global::Elements.Core.int2 ADefault => global::Elements.Core.int2.One;
    public global::ProtoFlux.Core.ValueArgument<int> B;
    public static int BDefault => 1;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) * this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("×", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Mul")]
public class Mul_Int_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<int> A;
    public static int ADefault => 1;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;
    public static global::Elements.Core.int2 BDefault => global::Elements.Core.int2.One;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) * this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("÷", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Div")]
public class Div_Int2_Int : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public static global::Elements.Core.int2 ADefault => global::Elements.Core.int2.One;
    public global::ProtoFlux.Core.ValueArgument<int> B;
    public static int BDefault => 1;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) / this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("÷", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Div")]
public class Div_Int_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<int> A;
    public static int ADefault => 1;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;
    public static global::Elements.Core.int2 BDefault => global::Elements.Core.int2.One;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) / this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Vectors")]
[global::ProtoFlux.Core.NodeName("|V|", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Magnitude")]
public class Magnitude_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, float>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;

    protected override float Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context).Magnitude;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Vectors")]
[global::ProtoFlux.Core.NodeName("|V|<sup>2</sup>", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.SqrMagnitude")]
public class SqrMagnitude_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, float>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;

    protected override float Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context).SqrMagnitude;
    }
}

[global::ProtoFlux.Core.NodeName("⋅<br><size=25%>(dot product)", true)]
[global::ProtoFlux.Core.NodeCategory("Operators/Vectors")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Dot")]
public class Dot_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, float>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override float Compute(ExecutionContext context)
    {
        global::Elements.Core.int2 val = this.A.ReadValue(context);
        global::Elements.Core.float2 a = (global::Elements.Core.float2)val;
        global::Elements.Core.int2 val2 = this.B.ReadValue(context);
        global::Elements.Core.float2 b = (global::Elements.Core.float2)val2;
        return global::Elements.Core.MathX.Dot(in a, in b);
    }
}

[global::ProtoFlux.Core.NodeName("°<br><size=25%>(angle)", true)]
[global::ProtoFlux.Core.NodeCategory("Operators/Vectors")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Angle")]
public class Angle_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, float>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override float Compute(ExecutionContext context)
    {
        global::Elements.Core.int2 val = this.A.ReadValue(context);
        global::Elements.Core.float2 a = (global::Elements.Core.float2)val;
        global::Elements.Core.int2 val2 = this.B.ReadValue(context);
        global::Elements.Core.float2 b = (global::Elements.Core.float2)val2;
        return global::Elements.Core.MathX.Angle(in a, in b);
    }
}

[global::ProtoFlux.Core.NodeName("Mask", false)]
[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.Mask")]
public class Mask_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> OnTrue;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> OnFalse;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.bool2> Mask;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        global::Elements.Core.int2 val = this.OnTrue.ReadValue(context);
        global::Elements.Core.bool2 mask = this.Mask.ReadValue(context);
        return val.Mask(mask, this.OnFalse.ReadValue(context));
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("<", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.LessThan")]
public class LessThan_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.bool2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.bool2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) < this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName(">", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.GreaterThan")]
public class GreaterThan_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.bool2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.bool2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) > this.B.ReadValue(context);
    }
}

[global::Elements.Data.OldTypeName("ProtoFlux.Runtimes.Execution.Nodes.Operators.SmallerOrEqual_Int2", null)]
[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("≤", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.LessOrEqual")]
public class LessOrEqual_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.bool2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.bool2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) <= this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators")]
[global::ProtoFlux.Core.NodeName("≥", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.GreaterOrEqual")]
public class GreaterOrEqual_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.bool2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.bool2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) >= this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("AND", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.AND")]
public class AND_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public static global::Elements.Core.int2 ADefault => ~global::Elements.Core.int2.Zero;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;
    public static global::Elements.Core.int2 BDefault => ~global::Elements.Core.int2.Zero;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) & this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("AND", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiAND")]
public class AND_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public static global::Elements.Core.int2 OperandsDefault => ~global::Elements.Core.int2.Zero;
    public AND_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result &= this.Operands.ReadValue(i, context);
        }
        return result;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("OR", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.OR")]
public class OR_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) | this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("OR", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiOR")]
public class OR_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public OR_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result |= this.Operands.ReadValue(i, context);
        }
        return result;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("XOR", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.XOR")]
public class XOR_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return this.A.ReadValue(context) ^ this.B.ReadValue(context);
    }
}

[global::ProtoFlux.Core.NodeName("XOR", false)]
[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiXOR")]
public class XOR_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public XOR_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result ^= this.Operands.ReadValue(i, context);
        }
        return result;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("NOT", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.NOT")]
public class NOT_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        global::Elements.Core.int2 val = this.A.ReadValue(context);
        return ~val;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("NAND", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.NAND")]
public class NAND_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public static global::Elements.Core.int2 ADefault => ~global::Elements.Core.int2.Zero;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;
    public static global::Elements.Core.int2 BDefault => ~global::Elements.Core.int2.Zero;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return ~(this.A.ReadValue(context) & this.B.ReadValue(context));
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("NAND", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiNAND")]
public class NAND_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public NAND_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return ~global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result &= this.Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("NOR", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.NOR")]
public class NOR_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return ~(this.A.ReadValue(context) | this.B.ReadValue(context));
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("NOR", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiNOR")]
public class NOR_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public NOR_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return ~global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result |= this.Operands.ReadValue(i, context);
        }
        return ~result;
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("XNOR", true)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.XNOR")]
public class XNOR_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> A;
    public global::ProtoFlux.Core.ValueArgument<global::Elements.Core.int2> B;

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        return ~(this.A.ReadValue(context) ^ this.B.ReadValue(context));
    }
}

[global::ProtoFlux.Core.NodeCategory("Operators/Boolean")]
[global::ProtoFlux.Core.NodeName("XNOR", false)]
[global::ProtoFlux.Core.NodeOverload("Core.Operators.MultiXNOR")]
public class XNOR_Multi_Int2 : global::ProtoFlux.Runtimes.Execution.ValueFunctionNode<ExecutionContext, global::Elements.Core.int2>
{
    public readonly global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2> Operands;
    public XNOR_Multi_Int2() : base()
    {
        Operands = new global::ProtoFlux.Core.ValueArgumentList<global::Elements.Core.int2>();
    }

    protected override global::Elements.Core.int2 Compute(ExecutionContext context)
    {
        if (this.Operands.Count == 0)
        {
            return ~global::Elements.Core.int2.Zero;
        }
        global::Elements.Core.int2 result = this.Operands.ReadValue(0, context);
        for (int i = 1; i < this.Operands.Count; i++)
        {
            result ^= this.Operands.ReadValue(i, context);
        }
        return ~result;
    }
}
