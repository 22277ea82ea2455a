using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// E-way bill details attached to a voucher.
/// </summary>
public sealed class EWayBill
{
    /// <summary>E-way bill number.</summary>
    [JsonPropertyName("number")]
    public string Number { get; set; } = "";

    /// <summary>E-way bill date.</summary>
    [JsonPropertyName("date")]
    public string? Date { get; set; }

    /// <summary>Validity end date.</summary>
    [JsonPropertyName("validUpto")]
    public string? ValidUpto { get; set; }

    /// <summary>Vehicle number.</summary>
    [JsonPropertyName("vehicle")]
    public string? Vehicle { get; set; }

    /// <summary>Transporter name or id.</summary>
    [JsonPropertyName("transporter")]
    public string? Transporter { get; set; }

    /// <summary>Transport mode.</summary>
    [JsonPropertyName("mode")]
    public string? Mode { get; set; }

    /// <summary>Distance, as recorded.</summary>
    [JsonPropertyName("distance")]
    public string? Distance { get; set; }
}
