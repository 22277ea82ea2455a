using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One voucher from the tally-connect <c>vouchers</c> snapshot — the accounting wire.
/// </summary>
/// <remarks>
/// Lines are flattened from Tally's <c>LEDGERENTRIES</c> (self-closing 7.2 form) and
/// <c>INVENTORYENTRIES</c> (open form), accounting legs, excluding system-generated
/// <c>ISDEEMEDPOSITIVE=Yes</c> entries. Net line effect for accounting is
/// <c>sum(amount)</c>. <c>base_type</c>/<c>guid</c>/<c>alter_id</c> are produced only by
/// the ECR path; the legacy provider's vouchers stop at party_gstin.
/// </remarks>
public sealed class Voucher
{
    /// <summary>Voucher GUID (stable across edits).</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Voucher number.</summary>
    [JsonPropertyName("number")]
    public string Number { get; set; } = "";

    /// <summary>Voucher type (e.g. Sales, Purchase, Journal).</summary>
    [JsonPropertyName("type")]
    public string Type { get; set; } = "";

    /// <summary>Alteration counter (ECR provider only).</summary>
    [JsonPropertyName("alter_id")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public long? AlterId { get; set; }

    /// <summary>Reserved voucher-behaviour classification (ECR provider only).</summary>
    [JsonPropertyName("base_type")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? BaseType { get; set; }

    /// <summary>YYYYMMDD.</summary>
    [JsonPropertyName("date")]
    public string? Date { get; set; }

    /// <summary>Party ledger name recorded on the header.</summary>
    [JsonPropertyName("party")]
    public string? Party { get; set; }

    /// <summary>Party ledger's GSTIN (ECR provider only).</summary>
    [JsonPropertyName("party_gstin")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? PartyGstin { get; set; }

    /// <summary>Party ledger's GST registration classification (ECR provider only).</summary>
    [JsonPropertyName("gst_registration_type")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? GstRegistrationType { get; set; }

    /// <summary>Place of supply (ECR provider only).</summary>
    [JsonPropertyName("place_of_supply")]
    public string? PlaceOfSupply { get; set; }

    /// <summary>Party ledger's state at the voucher effective date (ECR provider only).</summary>
    [JsonPropertyName("state_name")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? StateName { get; set; }

    /// <summary>Party ledger's country at the voucher effective date (ECR provider only).</summary>
    [JsonPropertyName("country")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Country { get; set; }

    /// <summary>Reverse-charge flag (ECR provider, tax-aware vouchers only).</summary>
    [JsonPropertyName("is_reverse_charge")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? IsReverseCharge { get; set; }

    /// <summary>Customs port code (ECR provider only).</summary>
    [JsonPropertyName("port_code")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? PortCode { get; set; }

    /// <summary>Shipping-bill number (ECR provider only).</summary>
    [JsonPropertyName("shipping_bill_no")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? ShippingBillNo { get; set; }

    /// <summary>Shipping-bill date (ECR provider only).</summary>
    [JsonPropertyName("shipping_bill_date")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? ShippingBillDate { get; set; }

    /// <summary>Original invoice number (ECR provider only).</summary>
    [JsonPropertyName("original_invoice_no")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? OriginalInvoiceNo { get; set; }

    /// <summary>Original invoice date (ECR provider only).</summary>
    [JsonPropertyName("original_invoice_date")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? OriginalInvoiceDate { get; set; }

    /// <summary>Header narration.</summary>
    [JsonPropertyName("narration")]
    public string? Narration { get; set; }

    /// <summary>Reference text of the owning voucher header.</summary>
    [JsonPropertyName("reference")]
    public string? Reference { get; set; }

    /// <summary>Absolute voucher total (the header <c>AMOUNT</c>, shown even on accounting-only vouchers). Tax-free GST-branch snapshots (common on kacha-style feeds) leave headers blank while their line legs still balance — credit-notes, purchases, sales, receipts, payments — so read totals from the lines for those. Not sign convention.</summary>
    [JsonPropertyName("amount")]
    public double Amount { get; set; }

    /// <summary>E-invoice (IRN) details, when the voucher carries them.</summary>
    [JsonPropertyName("einvoice")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public EInvoice? EInvoice { get; set; }

    /// <summary>E-way bill details, when the voucher carries them.</summary>
    [JsonPropertyName("ewaybill")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public EWayBill? EWayBill { get; set; }

    /// <summary>GST classification echoed on the ECR voucher, when recorded.</summary>
    [JsonPropertyName("gst_lines")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<GstLine>? GstLines { get; set; }

    /// <summary><c>true</c> when the header type indicates an invoice.</summary>
    [JsonPropertyName("is_invoice")]
    public bool IsInvoice { get; set; }

    /// <summary>Accounting lines (<c>ALLLEDGERENTRIES</c>), contract v5.</summary>
    [JsonPropertyName("lines")]
    public List<VoucherLine> Lines { get; set; } = new();

    /// <summary>Inventory lines (<c>ALLINVENTORYENTRIES</c>), contract v5.</summary>
    [JsonPropertyName("stock")]
    public List<StockLine> Stock { get; set; } = new();
}
