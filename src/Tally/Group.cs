using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One ledger GROUP from the tally-connect <c>groups</c> snapshot.
/// </summary>
/// <remarks>
/// Nullable fields are those Tally omits when empty.
/// </remarks>
public sealed class Group
{
    /// <summary>GUID of the TallyPrime company this group belongs to; used for snapshot scoping.</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Group name (unique within a company).</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Parent group name ("" — Tally's <c>_Primary</c> — for the root groups).</summary>
    [JsonPropertyName("parent")]
    public string Parent { get; set; } = "";

    /// <summary>Root ("primary") group that anchors this group's family (e.g. a custom group under <c>Sundry Debtors</c> returns <c>Sundry Debtors</c>).</summary>
    [JsonPropertyName("primary_group")]
    public string PrimaryGroup { get; set; } = "";

    /// <summary>Sum of the group's ledger closing balances (<c>ClosingBalance</c>).</summary>
    [JsonPropertyName("closing_balance")]
    public double ClosingBalance { get; set; }

    /// <summary><c>true</c> when the group belongs to a profit &amp; loss class (<c>IsRevenue</c> = Yes) — the authoritative PL-vs-BS flag.</summary>
    [JsonPropertyName("is_revenue")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? IsRevenue { get; set; }

    /// <summary><c>true</c> when the group taints gross profit (<c>AffectsGrossProfit</c>).</summary>
    [JsonPropertyName("affects_gross_profit")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? AffectsGrossProfit { get; set; }

    /// <summary><c>true</c> when a negative closing balance is normally expected (<c>IsDeemedPositive</c>).</summary>
    [JsonPropertyName("is_deemed_positive")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? IsDeemedPositive { get; set; }

    /// <summary>UI ordering hint (<c>SortPosition</c>).</summary>
    [JsonPropertyName("sort_position")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? SortPosition { get; set; }

    /// <summary>Tally's <c>Nature</c> leaf, e.g. <c>Assets</c> / <c>Liabilities</c> / <c>Income</c> / <c>Expenses</c>.</summary>
    [JsonPropertyName("nature")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Nature { get; set; }
}
