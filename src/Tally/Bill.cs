using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One bill-wise AR/AP item from the tally-connect <c>bills</c> snapshot — an unsettled
/// REFERENCE (the pending-bills report), emitted only for parties still carrying an
/// outstanding balance newer than the cutoff.
/// </summary>
/// <remarks>
/// Amounts are magnitudes (the outstanding balance). Keyed by bill guid. <c>bill_date</c> and
/// <c>due_date</c> are YYYYMMDD strings, <c>null</c> when Tally omits them.
/// </remarks>
public sealed class Bill
{
    /// <summary>Bill reference number (<c>Nav</c>).</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Bill GUID (empty → "" in the JSON). Stable key across exports; the snapshot store upserts bills on <c>ledger_guid|guid</c>.</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Bill number / challan no (may be absent).</summary>
    [JsonPropertyName("bill_no")]
    public string BillNo { get; set; } = "";

    /// <summary>Party GUID: the <c>bill_customer_guid</c> custom attribute when divergent (bills on share-codes-master ledgers).</summary>
    [JsonPropertyName("party_guid")]
    public string? PartyGuid { get; set; }

    /// <summary>Party ledger name (<c>AccPartyName</c>) — where the balance sits.</summary>
    [JsonPropertyName("party")]
    public string Party { get; set; } = "";

    /// <summary>When the reference was made (from <c>TransactionDate</c>); falls back to the party ledger's last voucher date when Tally leaves it unset.</summary>
    [JsonPropertyName("bill_date")]
    public string? BillDate { get; set; }

    /// <summary>Due date (YYYYMMDD); falls back to <c>bill_date</c> when unset.</summary>
    [JsonPropertyName("due_date")]
    public string? DueDate { get; set; }

    /// <summary>Magnitude of the outstanding balance.</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }
}
