/*
 * Node that reads a byte and returns the char with the same code, so 65 becomes 'A'; every byte
 * fits.
 */
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Casts;

[global::ProtoFlux.Core.ValueCast(typeof(byte), typeof(char))]
public class Cast_byte_To_char : ValueCast<byte, char>
{
    protected override char Compute(ExecutionContext context)
    {
        return (char)context.ReadValue(Input);
    }
}
