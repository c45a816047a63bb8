/*
 * Node that narrows a uint to byte; in an unchecked context only the low 8 bits remain, so 300
 * becomes 44.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(uint), typeof(byte))]
public class Cast_uint_To_byte : ValueCast<uint, byte>
{
    protected override byte Compute(ExecutionContext context)
    {
        return (byte)context.ReadValue(Input);
    }
}
