/*
 * Node that reads a byte and returns it widened to int, so 200 stays 200 with no sign change.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(int))]
public class Cast_byte_To_int : ValueCast<byte, int>
{
    protected override int Compute(ExecutionContext context)
    {
        return context.ReadValue(Input);
    }
}
