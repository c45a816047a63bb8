using Elements.Core;
using System.Runtime.CompilerServices;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes.Math;

namespace ProtoFlux.Runtimes.Execution.Nodes.Color;

/// <summary>
/// Node that formats a color as a hex string with an optional alpha part and a prefix that defaults
/// to "#"; the ShortForm flag picks ToShortHexString over ToHexString.
/// </summary>
[NodeCategory("Colors")]
public class ColorXToHexCode : ObjectFunctionNode<ExecutionContext, string>
{
    public ValueArgument<colorX> Color;
    public ValueArgument<bool> ShortForm;
    public ValueArgument<bool> IncludeAlpha;
    [DefaultValue("#")]
    public ObjectArgument<string> Prefix;

    protected override string Compute(ExecutionContext context)
    {
        // Color, alpha flag and prefix are read before the branch, so both formats receive the
        // same three values and only the method call differs.
        colorX color = context.ReadValue(Color);
        bool includeAlpha = context.ReadValue(IncludeAlpha);
        string prefix = context.ReadObject(Prefix);
        if (context.ReadValue(ShortForm))
        {
            return color.ToShortHexString(includeAlpha, prefix);
        }

        return color.ToHexString(includeAlpha, prefix);
    }
}
