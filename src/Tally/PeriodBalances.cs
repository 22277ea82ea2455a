using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// The result of a trial-balance probe (<c>tbal</c>): everything on the path from
/// <c>{"t":"tbal","from":"…","to":"…"}</c> to the final reply, in one shape.
/// </summary>
public sealed class PeriodBalances
{
    /// <summary>Period start (YYYYMMDD) as sent.</summary>
    [JsonPropertyName("from")]
    public string From { get; set; } = "";

    /// <summary>Period end (YYYYMMDD) as sent.</summary>
    [JsonPropertyName("to")]
    public string To { get; set; } = "";

    /// <summary>Per-ledger rows.</summary>
    [JsonPropertyName("ledgers")]
    public List<LedgerBalance> Ledgers { get; set; } = new();

    /// <summary>Stock item-balance value at the period open.</summary>
    [JsonPropertyName("stockOpening")]
    public double StockOpening { get; set; }

    /// <summary>Stock item-balance value at the period close.</summary>
    [JsonPropertyName("stockClosing")]
    public double StockClosing { get; set; }

    /// <summary>Where the ledger numbers came from: <c>tbal</c> (the Trial Balance
    /// XML report — natively as-of BOP/EOP, both ends, with exception groups, and
    /// negative-zeroed) or <c>ledgers</c> (legacy-disk fallback: per-ledger voucher sum
    /// over the range; <c>OP</c> = closing − Σ, <c>CL</c> = EOP balance).</summary>
    [JsonPropertyName("source")]
    public string Source { get; set; } = "tbal";

    /// <summary>Where the stock numbers came from: <c>items</c> (stock-item closing
    /// balance at each date — the on-hand value) or <c>voucher</c> (legacy-disk
    /// fallback: daybook BOP value + Σ stock-line amounts).</summary>
    [JsonPropertyName("stockSource")]
    public string StockSource { get; set; } = "items";
}
