/*
 * Node that narrows a ushort to short; 0 to 32767 keep their value, and in an unchecked context
 * 40000 becomes -25536.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(short))]
public class Cast_ushort_To_short : ValueCast<ushort, short>
{
    protected override short Compute(ExecutionContext context)
    {
        return (short)context.ReadValue(Input);
    }
}
