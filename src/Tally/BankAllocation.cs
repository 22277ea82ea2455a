using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// Bank-clearing metadata (<c>BANKALLOCATIONS.LIST</c>) on a payment/receipt line.
/// </summary>
public sealed class BankAllocation
{
    /// <summary>Instrument date, when recorded.</summary>
    [JsonPropertyName("instrumentDate")]
    public string? InstrumentDate { get; set; }

    /// <summary>Instrument / cheque number, when recorded.</summary>
    [JsonPropertyName("instrumentNo")]
    public string? InstrumentNo { get; set; }

    /// <summary>Instrument type, when recorded.</summary>
    [JsonPropertyName("type")]
    public string? Type { get; set; }

    /// <summary>Bankers (clearing) date, when recorded.</summary>
    [JsonPropertyName("bankersDate")]
    public string? BankersDate { get; set; }
}
