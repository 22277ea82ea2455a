/*
 * Holds one parsed element with its name, attributes, child list and accumulated text, and offers
 * lookups over that tree. FindAll searches every descendant while Child and ChildText look only at
 * direct children; all three fold the case of names, whereas Attr matches attribute names exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TallyConnector.Core.Tally;

/// <summary>One element of a parsed document — just enough for the handful of reads we do.</summary>
public sealed class XNode
{
    /// <summary>Element name exactly as Tally wrote it, e.g. ENVELOPE.</summary>
    public string Name { get; init; } = "";

    /// <summary>Attributes of the opening tag, names in their original case.</summary>
    public Dictionary<string, string> Attrs { get; } = new(StringComparer.Ordinal);

    /// <summary>
    /// Kept in document order, so "first" in Child and the order of FindAll's results follow the
    /// source.
    /// </summary>
    public List<XNode> Children { get; } = new();

    /// <summary>Trimmed text between the tags — for a leaf element this is its value.</summary>
    public string Text { get; set; } = "";

    /// <summary>
    /// Every element with this tag name, wherever in the tree it sits.
    /// </summary>
    /// <remarks>Names are case-folded because XML leaves case up to the producer and Tally is not
    /// consistent about it from one output function to the next.</remarks>
    public List<XNode> FindAll(string name)
    {
        // Both sides are folded with ToUpperInvariant, so "voucher" matches VOUCHER; "*" is a
        // wildcard that matches every descendant.
        string want = name.ToUpperInvariant();
        bool all = want is "*";
        var outList = new List<XNode>();
        // Depth-first and pre-order: a match is added before its own descendants, so with B nested
        // inside another B the outer one comes first. The node FindAll is called on is never
        // included.
        void Walk(XNode n)
        {
            foreach (var c in n.Children)
            {
                if (all || c.Name.ToUpperInvariant() == want) outList.Add(c);
                Walk(c);
            }
        }
        Walk(this);
        return outList;
    }

    /// <summary>First child with this name, or null. Case-insensitive, see FindAll.</summary>
    public XNode? Child(string name)
    {
        string want = name.ToUpperInvariant();
        // Unlike FindAll, only direct children are searched.
        return Children.FirstOrDefault(x => x.Name.ToUpperInvariant() == want);
    }

    /// <summary>
    /// Text of the first child with this name, or "" when there is none.
    /// </summary>
    public string ChildText(string name) => Child(name)?.Text ?? "";

    /// <summary>Attribute value exactly as written, or "" when absent.</summary>
    public string Attr(string name) =>
        Attrs.TryGetValue(name, out var v) ? v : "";
}
