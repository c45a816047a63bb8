/*
 * Enum-valued nodes read one enum input and compute an output from it. The generic base reads
 * Value and hands it to a subclass hook. The three concrete nodes move an enum value through the
 * ShiftEnum extension: by a delta they read, by +1, or by -1.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes.Enums;

[NodeCategory("Enums")]
public abstract class EnumValueOperation<E, O> : ValueFunctionNode<ExecutionContext, O> where E : unmanaged, Enum where O : unmanaged
{
    public ValueArgument<E> Value;
    protected abstract O Compute(E value, ExecutionContext context);
    public static bool IsValidGenericType => typeof(E).IsEnum;

    /// <summary>
    /// Sealed, so subclasses implement only the two-argument overload, which receives the
    /// already-read Value.
    /// </summary>
    protected sealed override O Compute(ExecutionContext context) => Compute(Value.ReadValue(context), context);
}

public abstract class EnumOperation<E> : EnumValueOperation<E, E> where E : unmanaged, Enum
{

}

public class ShiftEnum<E> : EnumOperation<E> where E : unmanaged, Enum, IConvertible
{
    public ValueArgument<int> Delta;

    protected override E Compute(E value, ExecutionContext context) => value.ShiftEnum(Delta.ReadValue(context), true);
}

public class NextValue<E> : EnumOperation<E> where E : unmanaged, Enum, IConvertible
{
    protected override E Compute(E value, ExecutionContext context) => value.ShiftEnum(1, true);
}

public class PreviousValue<E> : EnumOperation<E> where E : unmanaged, Enum, IConvertible
{
    protected override E Compute(E value, ExecutionContext context) => value.ShiftEnum(-1, true);
}
