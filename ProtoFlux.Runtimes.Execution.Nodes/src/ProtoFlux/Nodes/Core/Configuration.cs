/*
 * Holds process-wide static settings: an optional wrapper applied to values before they are
 * formatted, and a culture provider whose culture falls back to CultureInfo.CurrentCulture.
 */
using Elements.Assets;
using System.Globalization;
using ProtoFlux.Runtimes;
using ProtoFlux.Runtimes.Execution.Nodes.Strings;

namespace ProtoFlux.Nodes.Core;

public static class Configuration
{
    public static IToStringWrapper ToStringWrapper;

    public static ICultureProvider ActiveCultureProvider;

    public static object WrapToString<T>(T value)
    {
        IToStringWrapper wrapper = ToStringWrapper;
        if (wrapper != null)
        {
            return wrapper.WrapToString(value);
        }
        return value;
    }

    public static CultureInfo ActiveCulture => ActiveCultureProvider?.GetActiveCulture ?? CultureInfo.CurrentCulture;
}
