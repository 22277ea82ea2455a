using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One GST ledger/classification line captured from ECR's voucher echo.
/// </summary>
public sealed class GstLine
{
    /// <summary>Stock item name when the classification is item-bound.</summary>
    [JsonPropertyName("item")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Item { get; set; }

    /// <summary>Tax ledger name (for example CGST / SGST / IGST).</summary>
    [JsonPropertyName("ledger")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Ledger { get; set; }

    /// <summary>Effective HSN/SAC for the classification row.</summary>
    [JsonPropertyName("hsn")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Hsn { get; set; }

    /// <summary>Tally's descriptive label for the classification row.</summary>
    [JsonPropertyName("desc")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Desc { get; set; }

    /// <summary>Unit prefix shown by the statutory report.</summary>
    [JsonPropertyName("unit")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Unit { get; set; }

    /// <summary>Effective quantity at the classification row.</summary>
    [JsonPropertyName("qty")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public double? Qty { get; set; }

    /// <summary>Taxable value for this row/component.</summary>
    [JsonPropertyName("taxable")]
    public double Taxable { get; set; }

    /// <summary>GST rate in percent on this row/component.</summary>
    [JsonPropertyName("rate")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public double? Rate { get; set; }

    /// <summary>Statutory taxability wording from ECR.</summary>
    [JsonPropertyName("taxability")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Taxability { get; set; }

    /// <summary>ECR's reverse-charge interpretation for this row/component.</summary>
    [JsonPropertyName("reverse_charge")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? ReverseCharge { get; set; }
}
