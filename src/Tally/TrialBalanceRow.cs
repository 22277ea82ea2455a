using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One root-group ROW of a native TallyPrime Trial Balance — the same row set the Tally UI
/// shows: ledgers directly under a root group, PLUS the expand-only (zero-collapsed)
/// exception GROUPS (Stock-in-Hand / Loans(Liability) / Provisions / Current Assets /
/// Current Liabilities), carried as their own row.
/// </summary>
public sealed class TrialBalanceRow
{
    /// <summary>Root group OR exception-group name (e.g. <c>Sundry Debtors</c>, <c>Current Assets</c>).</summary>
    [JsonPropertyName("group")]
    public string Group { get; set; } = "";

    /// <summary>Balance amount of the row.</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }
}
