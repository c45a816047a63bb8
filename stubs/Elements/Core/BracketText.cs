// Stand-in for the outside Elements math library: written for this project from its callers, not the library's own code.

using System.Collections.Generic;

namespace Elements.Core;

/// <summary>
/// The one text form of the vector, matrix, quaternion and color types: components between square
/// brackets, separated by "; " (for example <c>[1; 2.5; -3]</c>). The semicolon cannot clash with
/// the decimal or group separator of any culture. Matrices nest their rows: <c>[[1; 0]; [0; 1]]</c>.
/// </summary>
internal static class BracketText
{
    public static string Join(params string[] parts) => "[" + string.Join("; ", parts) + "]";

    /// <summary>
    /// Splits <paramref name="text"/> into exactly <paramref name="count"/> trimmed, non-empty parts
    /// at the semicolons that are not inside a nested bracket pair. The outer brackets may be left
    /// out. Returns false for null text, unbalanced brackets or a different number of parts.
    /// </summary>
    public static bool TrySplit(string? text, int count, out string[] parts)
    {
        parts = [];
        if (text == null)
        {
            return false;
        }
        string body = text.Trim();
        if (body.StartsWith('[') && body.EndsWith(']') && Encloses(body))
        {
            body = body.Substring(1, body.Length - 2);
        }

        var found = new List<string>(count);
        int depth = 0;
        int start = 0;
        for (int i = 0; i <= body.Length; i++)
        {
            char c = i < body.Length ? body[i] : ';';
            if (c == '[')
            {
                depth++;
            }
            else if (c == ']')
            {
                if (--depth < 0)
                {
                    return false;
                }
            }
            else if (c == ';' && depth == 0)
            {
                string part = body.Substring(start, i - start).Trim();
                if (part.Length == 0)
                {
                    return false;
                }
                found.Add(part);
                start = i + 1;
            }
        }
        if (depth != 0 || found.Count != count)
        {
            return false;
        }
        parts = found.ToArray();
        return true;
    }

    /// <summary>True when the bracket opening the text is the one that closes it.</summary>
    private static bool Encloses(string text)
    {
        int depth = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                depth++;
            }
            else if (text[i] == ']' && --depth == 0)
            {
                return i == text.Length - 1;
            }
        }
        return false;
    }
}
