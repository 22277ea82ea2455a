/*
 * Converts between Tally's XML text and XNode trees. Parse strips a leading byte-order mark, the
 * first XML declaration and all comments, then scans the rest as a flat run of tags and text. It
 * keeps open elements on a stack, so each closing tag must match the innermost open one. Text and
 * attribute values pass through Decode, while Escape does the reverse for values written into
 * requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TallyConnector.Core.Tally;

/// <summary>
/// XML encode/decode for Tally's import/export service.
/// </summary>
public static class TallyXml
{
    /// <summary>
    /// Keys are lower case and Decode lower-cases the name before lookup, so &amp;AMP; also yields
    /// &amp;.
    /// </summary>
    static readonly Dictionary<string, string> Ent = new()
    {
        ["amp"] = "&", ["lt"] = "<", ["gt"] = ">", ["quot"] = "\"", ["apos"] = "'",
    };

    static readonly Regex EntityRe = new(@"&(#x[0-9a-fA-F]+|#\d+|[a-zA-Z]+);",
        RegexOptions.Compiled);

    /// <summary>
    /// Resolve the five named entities, decimal and hex character references.
    /// </summary>
    /// <remarks>
    /// Anything that isn't a known entity or a parseable reference is left as-is rather than
    /// guessed at.
    /// </remarks>
    public static string Decode(string s) => EntityRe.Replace(s, m =>
    {
        // Each match is replaced once, so &amp;lt; becomes the text &lt;, not <.
        var inner = m.Groups[1].Value;
        if (inner[0] == '#')
        {
            int cp;
            try
            {
                // &#x41; and &#65; both give 65, "A"; a number too large for int makes parsing
                // throw, and the reference is then kept verbatim.
                cp = char.ToLowerInvariant(inner[1]) == 'x'
                    ? Convert.ToInt32(inner.Substring(2), 16)
                    : int.Parse(inner.Substring(1));
            }
            catch { return m.Value; }
            // Control characters may not legally appear in XML, so a reference to one is
            // dropped rather than becoming an invalid document.
            if (cp < 0x20 && cp != 0x9 && cp != 0xA && cp != 0xD) return "";
            // Values above 0x10FFFF and surrogate code points make ConvertFromUtf32 throw, so
            // those references become empty.
            try { return char.ConvertFromUtf32(cp); }
            catch { return ""; }
        }
        return Ent.TryGetValue(inner.ToLowerInvariant(), out var r) ? r : m.Value;
    });

    /// <summary>
    /// Group 1 marks a closing slash, 2 is the name, 3 the raw attribute run, 4 a self-closing
    /// slash and 5 a text run. Each match is either a tag or a text run.
    /// </summary>
    static readonly Regex TokenRe = new(
        @"<(\/?)([A-Za-z_][\w.:-]*)((?:\s+[\w.:-]+\s*=\s*(?:""[^""]*""|'[^']*'))*)\s*(\/?)>|([^<]+)",
        RegexOptions.Compiled);

    /// <summary>
    /// Group 2 holds a double-quoted value, group 3 a single-quoted one.
    /// </summary>
    static readonly Regex AttrRe = new(@"([\w.:-]+)\s*=\s*(?:""([^""]*)""|'([^']*)')",
        RegexOptions.Compiled);

    static readonly Regex DeclRe = new(@"<\?xml[^>]*\?>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    static readonly Regex CommentRe = new(@"<!--[\s\S]*?-->", RegexOptions.Compiled);

    /// <summary>
    /// Parse a document into an element tree, throwing on anything mismatched.
    /// </summary>
    /// <remarks>A mismatched or truncated document is a hard failure rather than a partial
    /// tree, so a broken reply never passes for a complete one.</remarks>
    public static XNode Parse(string input)
    {
        var s = input.TrimStart('\uFEFF');
        // The count of 1 removes only the first declaration.
        s = DeclRe.Replace(s, "", 1);
        s = CommentRe.Replace(s, "");

        var root = new XNode { Name = "#root" };
        var stack = new Stack<XNode>();
        stack.Push(root);

        foreach (Match m in TokenRe.Matches(s))
        {
            var top = stack.Peek();
            // Text joins the innermost open element and is trimmed only when that element closes,
            // so <A> x <B/> y </A> gives A the text "x  y".
            if (m.Groups[5].Success) { top.Text += Decode(m.Groups[5].Value); continue; }

            var isClose = m.Groups[1].Value == "/";
            var name = m.Groups[2].Value;
            var attrs = m.Groups[3].Value;
            var isSelf = m.Groups[4].Value == "/";

            if (isClose)
            {
                // This is an ordinal comparison, so unlike the lookups the case must match
                // exactly. A close tag with nothing open always throws, since no tag name can
                // equal #root.
                if (top.Name != name)
                    throw new InvalidDataException(
                        $"Tally sent mismatched XML: </{name}> closes <{top.Name}>");
                top.Text = top.Text.Trim();
                stack.Pop();
                continue;
            }

            var node = new XNode { Name = name };
            // A repeated attribute name keeps its last value.
            foreach (Match am in AttrRe.Matches(attrs))
                node.Attrs[am.Groups[1].Value] =
                    Decode(am.Groups[2].Success ? am.Groups[2].Value : am.Groups[3].Value);
            top.Children.Add(node);
            // Self-closing elements are never pushed, so they get no text and their Text stays
            // empty.
            if (!isSelf) stack.Push(node);
        }

        // Only the root may remain; any other open element means the input ended early.
        if (stack.Count != 1)
            throw new InvalidDataException(
                $"Tally's reply was cut off inside <{stack.Peek().Name}>");
        return root;
    }

    /// <summary>
    /// Escape the five special characters for element content or an attribute.
    /// </summary>
    public static string Escape(string s)
    {
        // The extra 8 is only a starting capacity, and the builder grows as entities are added.
        var sb = new StringBuilder(s.Length + 8);
        foreach (var c in s)
            sb.Append(c switch
            {
                '&' => "&amp;",
                '<' => "&lt;",
                '>' => "&gt;",
                '"' => "&quot;",
                '\'' => "&apos;",
                _ => c.ToString(),
            });
        // Both kinds of quote are escaped, so the result fits inside either quote style.
        return sb.ToString();
    }
}
