// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;

namespace Elements.Core;

/// <summary>Extension methods on <see cref="string"/>.</summary>
public static class StringHelper
{
    /// <summary>The string with its first letter in upper case (invariant culture); the rest is kept.</summary>
    public static string Capitalize(this string str)
    {
        if (string.IsNullOrEmpty(str) || char.IsUpper(str[0]))
            return str;
        return char.ToUpperInvariant(str[0]) + str.Substring(1);
    }

    /// <summary>
    /// How many times <paramref name="search"/> occurs in the string, counting matches that do not
    /// overlap ("aaaa" holds "aa" twice). An empty or null search string occurs zero times.
    /// </summary>
    public static int CountOcurrences(this string str, string search, StringComparison comparison = StringComparison.Ordinal)
    {
        if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(search))
            return 0;
        int count = 0;
        int index = 0;
        while ((index = str.IndexOf(search, index, comparison)) >= 0)
        {
            count++;
            index += search.Length;
        }
        return count;
    }
}
