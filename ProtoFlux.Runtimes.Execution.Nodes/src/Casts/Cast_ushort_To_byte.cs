/*
 * Node that narrows a ushort to byte; in an unchecked context only the low 8 bits remain, so 300
 * becomes 44.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(ushort), typeof(byte))]
public class Cast_ushort_To_byte : ValueCast<ushort, byte>
{
    protected override byte Compute(ExecutionContext context)
    {
        return (byte)context.ReadValue(Input);
    }
}
