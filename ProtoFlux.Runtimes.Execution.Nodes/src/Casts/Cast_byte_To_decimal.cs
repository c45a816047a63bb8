/*
 * Node that reads a byte and returns it as a decimal; each value from 0 to 255 converts exactly.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(decimal))]
public class Cast_byte_To_decimal : ValueCast<byte, decimal>
{
    protected override decimal Compute(ExecutionContext context)
    {
        return (decimal)context.ReadValue(Input);
    }
}
