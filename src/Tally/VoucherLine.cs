using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One bookkeeping leg of a voucher (<c>ALLLEDGERENTRIES.LIST</c>), accounting-only.
/// </summary>
/// <remarks>
/// Amounts are signed as Tally stores them: positive when debited to the ledger,
/// negative when credited. Bill-wise / bank metadata are nested sub-objects.
/// </remarks>
public sealed class VoucherLine
{
    /// <summary>Ledger name (the <c>LedgerName</c> on the line).</summary>
    [JsonPropertyName("ledger")]
    public string Ledger { get; set; } = "";

    /// <summary>Signed amount: + = Dr to the ledger, − = Cr.</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }

    /// <summary><c>true</c> when this line is the party ledger.</summary>
    [JsonPropertyName("party")]
    public bool Party { get; set; }

    /// <summary>Bill-wise settlement allocations on this line.</summary>
    [JsonPropertyName("bills")]
    public List<BillAllocation> Bills { get; set; } = new();

    /// <summary>Bank-clearing metadata on payment/receipt lines, if present.</summary>
    [JsonPropertyName("bank")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public BankAllocation? Bank { get; set; }
}
