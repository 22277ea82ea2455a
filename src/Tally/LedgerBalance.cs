using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One ledger row of a trial-balance probe (<c>tbal</c>): the ledger's balance split
/// for that period. The legacy provider emits period-net figures; tally-connect emits
/// the true closing balance.
/// </summary>
public sealed class LedgerBalance
{
    /// <summary>Ledger name.</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Opening balance (as-of the period start).</summary>
    [JsonPropertyName("opening")]
    public double Opening { get; set; }

    /// <summary>Total debits in the period.</summary>
    [JsonPropertyName("debit")]
    public double Debit { get; set; }

    /// <summary>Total credits in the period.</summary>
    [JsonPropertyName("credit")]
    public double Credit { get; set; }

    /// <summary>Closing balance.</summary>
    [JsonPropertyName("closing")]
    public double Closing { get; set; }
}
