using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One inventory leg of a voucher (<c>ALLINVENTORYENTRIES.LIST</c>).
/// </summary>
public sealed class StockLine
{
    /// <summary>Linked stock item (the <c>StockItemName</c> on the line).</summary>
    [JsonPropertyName("item")]
    public string Item { get; set; } = "";

    /// <summary>Ledger the inventory line is accounted to, when recorded.</summary>
    [JsonPropertyName("ledger")]
    public string? Ledger { get; set; }

    /// <summary>Actual quantity.</summary>
    [JsonPropertyName("qty")]
    public double Qty { get; set; }

    /// <summary>Rate per unit.</summary>
    [JsonPropertyName("rate")]
    public double Rate { get; set; }

    /// <summary>Line amount, signed as Tally stores it (+ Dr style, − Cr).</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }

    /// <summary>Discount percentage.</summary>
    [JsonPropertyName("discount")]
    public double Discount { get; set; }
}
