using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One stock-master reference of the tally-connect <c>stockmasters</c> snapshot
/// (legacy-disk builds only — Tally and PMS do not carry this module).
/// </summary>
/// <remarks>
/// Aggregated across months: maximum cumulative <c>qty</c> / <c>value</c> per master,
/// summed across stores.
/// </remarks>
public sealed class StockMaster
{
    /// <summary>Master name (unique within a company).</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Parent group / category name; unset → <c>null</c>.</summary>
    [JsonPropertyName("parent")]
    public string? Parent { get; set; }

    /// <summary>UQC (Unit Quantity Code) GST symbol; unset → <c>null</c>.</summary>
    [JsonPropertyName("uqc")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Uqc { get; set; }

    /// <summary>Stock category name; unset → <c>null</c>.</summary>
    [JsonPropertyName("category")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Category { get; set; }
}
