using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// E-invoice registration details attached to a voucher.
/// </summary>
public sealed class EInvoice
{
    /// <summary>Invoice Reference Number.</summary>
    [JsonPropertyName("irn")]
    public string Irn { get; set; } = "";

    /// <summary>Acknowledgement number.</summary>
    [JsonPropertyName("ackNo")]
    public string? AckNo { get; set; }

    /// <summary>Acknowledgement date.</summary>
    [JsonPropertyName("ackDate")]
    public string? AckDate { get; set; }

    /// <summary>Signed QR code payload.</summary>
    [JsonPropertyName("signedQr")]
    public string? SignedQr { get; set; }

    /// <summary><c>true</c> when the e-invoice has been cancelled.</summary>
    [JsonPropertyName("cancelled")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? Cancelled { get; set; }
}
