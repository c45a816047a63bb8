/*
 * Outputs the defined values of enum E as a read-only list obtained from EnumsNET.
 */
using System;
using EnumsNET;
using System.Collections.Generic;

namespace ProtoFlux.Runtimes.Execution.Nodes.Enums;

public class EnumValues<E> : ObjectFunctionNode<ExecutionContext, IReadOnlyList<E>> where E : unmanaged, Enum, IConvertible
{
    protected override IReadOnlyList<E> Compute(ExecutionContext context) => EnumsNET.Enums.GetValues<E>();
}
