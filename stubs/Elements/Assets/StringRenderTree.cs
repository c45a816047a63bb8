// Stand-in for the outside Elements library: written for this project from its callers, not the library's own code.
using System;
using System.Collections.Generic;
using System.Text;

namespace Elements.Assets;

/// <summary>
/// Text with rich-text tags (&lt;b&gt;, &lt;color=red&gt;, &lt;size=20&gt;, ...) parsed into a tree of
/// tagged spans. <see cref="GetRawString"/> gives the plain text without the tags.
/// </summary>
public class StringRenderTree
{
    /// <summary>Tags understood as markup. Anything else in angle brackets stays text.</summary>
    static readonly HashSet<string> defaultTags = new(StringComparer.OrdinalIgnoreCase)
    {
        "b", "i", "u", "s", "sup", "sub", "mark", "color", "size", "alpha", "align", "font", "material",
        "noparse", "br", "line-height", "cspace", "mspace", "indent", "margin", "nobr", "lowercase",
        "uppercase", "smallcaps", "rotate", "voffset", "pos", "width", "gradient", "sprite", "link",
        "style", "space", "page", "closeall",
    };

    /// <summary>A span of the tree: either plain text, or a tag with its argument and children.</summary>
    public sealed class Node
    {
        /// <summary>The tag name, or null for a text node or the root.</summary>
        public string? Tag { get; }

        /// <summary>The tag's argument, as in &lt;size=20&gt;; null when it has none.</summary>
        public string? Argument { get; }

        /// <summary>The text of a text node.</summary>
        public string? Text { get; }

        /// <summary>The nested spans.</summary>
        public List<Node> Children { get; } = new();

        internal Node(string? tag, string? argument, string? text)
        {
            Tag = tag;
            Argument = argument;
            Text = text;
        }
    }

    readonly HashSet<string> tags;

    /// <summary>The root span, which holds the whole text.</summary>
    public Node Root { get; } = new(null, null, null);

    /// <summary>
    /// Parses <paramref name="text"/>. <paramref name="extraTags"/> adds tag names to the known set
    /// and <paramref name="ignoredTags"/> removes some (they then stay as text); with
    /// <paramref name="parseTags"/> false nothing is taken as markup.
    /// </summary>
    public StringRenderTree(string text, IEnumerable<string>? extraTags = null, IEnumerable<string>? ignoredTags = null, bool parseTags = true)
    {
        tags = new HashSet<string>(defaultTags, StringComparer.OrdinalIgnoreCase);
        if (extraTags != null)
            tags.UnionWith(extraTags);
        if (ignoredTags != null)
            tags.ExceptWith(ignoredTags);
        if (parseTags)
            Parse(text ?? "");
        else if (!string.IsNullOrEmpty(text))
            Root.Children.Add(new Node(null, null, text));
    }

    void Parse(string text)
    {
        var stack = new List<Node> { Root };
        var pending = new StringBuilder();
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '<' && TryReadTag(text, i, out int end, out bool closing, out string name, out string? argument))
            {
                if (pending.Length > 0)
                {
                    stack[^1].Children.Add(new Node(null, null, pending.ToString()));
                    pending.Clear();
                }
                i = end;
                if (closing)
                {
                    // Close the innermost open span with this name, along with anything opened inside it.
                    int open = stack.FindLastIndex(1, stack.Count - 1, n => string.Equals(n.Tag, name, StringComparison.OrdinalIgnoreCase));
                    if (open > 0)
                        stack.RemoveRange(open, stack.Count - open);
                    continue;
                }
                if (name.Equals("br", StringComparison.OrdinalIgnoreCase))
                {
                    stack[^1].Children.Add(new Node(null, null, "\n"));
                    continue;
                }
                var node = new Node(name, argument, null);
                stack[^1].Children.Add(node);
                if (name.Equals("noparse", StringComparison.OrdinalIgnoreCase))
                {
                    // Everything up to the closing tag is literal text.
                    int close = text.IndexOf("</noparse>", i, StringComparison.OrdinalIgnoreCase);
                    int stop = close < 0 ? text.Length : close;
                    if (stop > i)
                        node.Children.Add(new Node(null, null, text.Substring(i, stop - i)));
                    i = close < 0 ? text.Length : close + "</noparse>".Length;
                    continue;
                }
                if (!IsSelfContained(name, text, end))
                    stack.Add(node);
                continue;
            }
            pending.Append(text[i]);
            i++;
        }
        if (pending.Length > 0)
            stack[^1].Children.Add(new Node(null, null, pending.ToString()));
    }

    /// <summary>Tags that stand alone and have no closing partner.</summary>
    static bool IsSelfContained(string name, string text, int tagEnd) =>
        text[tagEnd - 2] == '/' || name.Equals("sprite", StringComparison.OrdinalIgnoreCase) ||
        name.Equals("space", StringComparison.OrdinalIgnoreCase) || name.Equals("page", StringComparison.OrdinalIgnoreCase) ||
        name.Equals("pos", StringComparison.OrdinalIgnoreCase);

    bool TryReadTag(string text, int start, out int end, out bool closing, out string name, out string? argument)
    {
        end = text.IndexOf('>', start + 1);
        closing = false;
        name = "";
        argument = null;
        if (end < 0)
            return false;
        string inner = text.Substring(start + 1, end - start - 1).Trim();
        end++;
        if (inner.EndsWith('/'))
            inner = inner[..^1].TrimEnd();
        if (inner.StartsWith('/'))
        {
            closing = true;
            inner = inner.Substring(1).Trim();
        }
        if (inner.Length == 0)
            return false;
        if (inner[0] == '#' && !closing)
        {
            // <#ff8800> is shorthand for a color tag.
            name = "color";
            argument = inner;
            return inner.Length > 1 && IsHex(inner.AsSpan(1));
        }
        int split = inner.IndexOfAny(new[] { '=', ' ' });
        name = split < 0 ? inner : inner.Substring(0, split).Trim();
        if (split >= 0)
            argument = inner.Substring(split + 1).Trim().Trim('"');
        return tags.Contains(name);
    }

    static bool IsHex(ReadOnlySpan<char> chars)
    {
        foreach (char c in chars)
            if (!Uri.IsHexDigit(c))
                return false;
        return true;
    }

    /// <summary>The text with all markup removed.</summary>
    public string GetRawString()
    {
        var sb = new StringBuilder();
        AppendText(Root, sb);
        return sb.ToString();
    }

    static void AppendText(Node node, StringBuilder sb)
    {
        if (node.Text != null)
            sb.Append(node.Text);
        foreach (var child in node.Children)
            AppendText(child, sb);
    }
}
