/*
 * Node that reads a byte and returns it widened to ushort; every value 0 to 255 is kept unchanged.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(ushort))]
public class Cast_byte_To_ushort : ValueCast<byte, ushort>
{
    protected override ushort Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
