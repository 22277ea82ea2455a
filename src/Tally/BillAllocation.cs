using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// A bill-wise settlement allocation (<c>BILLALLOCATIONS.LIST</c>).
/// </summary>
public sealed class BillAllocation
{
    /// <summary>Allocation type (New Ref / Agst Ref / On Account / Advance).</summary>
    [JsonPropertyName("type")]
    public string Type { get; set; } = "";

    /// <summary>Bill reference name the allocation applies to.</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Allocation amount.</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }
}
