using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One cancelled-voucher GUID from the tally-connect <c>cancelled</c> snapshot
/// (<c>$$IsVoucherCancelled:Yes</c>) — used to purge cancelled vouchers.
/// </summary>
public sealed class CancelledVoucher
{
    /// <summary>Voucher GUID.</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Voucher type (may be empty when Tally omits the NAME field on cancelled rows).</summary>
    [JsonPropertyName("type")]
    public string Type { get; set; } = "";

    /// <summary>Voucher number.</summary>
    [JsonPropertyName("number")]
    public string Number { get; set; } = "";

    /// <summary>Reserved voucher-behaviour classification (never populated on cancelled rows).</summary>
    [JsonPropertyName("base_type")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? BaseType { get; set; }

    /// <summary>Voucher date (YYYYMMDD), when present.</summary>
    [JsonPropertyName("date")]
    public string? Date { get; set; }
}
