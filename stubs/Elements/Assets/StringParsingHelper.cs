// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
namespace Elements.Assets;

/// <summary>Helpers for text that may hold rich-text markup.</summary>
public static class StringParsingHelper
{
    const string Open = "<noparse>";
    const string Close = "</noparse>";

    /// <summary>
    /// Makes the text display literally: it is wrapped in a noparse span, and any closing noparse
    /// tag inside it is broken with a zero-width space so the text cannot end the span early.
    /// </summary>
    public static string SanitizeFormatTags(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        return Open + text.Replace(Close, "</\u200Bnoparse>", System.StringComparison.OrdinalIgnoreCase) + Close;
    }
}
