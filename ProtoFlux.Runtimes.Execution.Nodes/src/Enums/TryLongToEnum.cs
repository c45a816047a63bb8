/*
 * Converts a long to enum E through EnumsNET, and returns FailValue instead of throwing when the
 * conversion fails.
 */
using EnumsNET;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Linq;

namespace ProtoFlux.Runtimes.Execution.Nodes.Enums;

[NodeCategory("Enums")]
[NodeOverload("Core.TryNumberToEnum")]
public class TryLongToEnum<E> : ValueFunctionNode<ExecutionContext, E> where E : unmanaged, Enum
{
    public ValueArgument<long> Value;
    public ValueArgument<E> FailValue;
    public ValueArgument<bool> OnlyDefined;

    public static bool IsValidGenericType => typeof(E).IsEnum;

    protected override E Compute(ExecutionContext context)
    {
        long from = Value.ReadValue(context);
        bool onlyDefined = OnlyDefined.ReadValue(context);
        try
        {
            // With OnlyDefined false, any number inside the underlying type's range converts,
            // named or not; true also requires a defined member. A byte-based enum given 300
            // overflows.
            return EnumsNET.Enums.ToObject<E>(from, onlyDefined ? EnumValidation.IsDefined : EnumValidation.None);
        }
        catch (ArgumentException)
        {
            // FailValue is read only on failure.
            return FailValue.ReadValue(context);
        }
        catch (OverflowException)
        {
            return FailValue.ReadValue(context);
        }
    }
}
