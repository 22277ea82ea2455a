using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One ledger from the tally-connect <c>ledgers</c> snapshot.
/// </summary>
/// <remarks>
/// Sign convention vs Tally XML: <c>opening_balance</c>, <c>closing_balance</c>,
/// <c>credit_days</c>, and the numeric tax-ledger fields (<c>gst_rate</c>, and on items
/// <c>closing_qty</c> / <c>closing_value</c> / <c>closing_rate</c>) are normalised to a
/// UNIFORM sign across all providers (tally-connect / legacy / PMS) so one day-end ETL
/// works everywhere: debit-positive for assets / outflows (purchases, expenses, Sundry
/// Debtors), credit-positive for liabilities / inflows (Sundry Creditors, Capital,
/// Current Liabilities), and closing stock on items positive. Nullable fields are those
/// Tally omits when empty.
/// </remarks>
public sealed class Ledger
{
    /// <summary>GUID of the TallyPrime company this ledger belongs to; used for snapshot scoping.</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Ledger name (unique within a company).</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Direct parent group name.</summary>
    [JsonPropertyName("parent")]
    public string Parent { get; set; } = "";

    /// <summary>Root group that anchors this ledger's tree (e.g. Sundry Debtors, Cash).</summary>
    [JsonPropertyName("primary_group")]
    public string PrimaryGroup { get; set; } = "";

    /// <summary>Opening balance, numeric; Dr is positive, Cr is negative.</summary>
    [JsonPropertyName("opening_balance")]
    public double OpeningBalance { get; set; }

    /// <summary>Closing balance, numeric; Dr is positive, Cr is negative.</summary>
    [JsonPropertyName("closing_balance")]
    public double ClosingBalance { get; set; }

    /// <summary>GST registration number (15-char GSTIN) when the ledger is registration-bound.</summary>
    [JsonPropertyName("gstin")]
    public string? Gstin { get; set; }

    /// <summary>State (usually mirrors the GSTIN's 2-digit state code).</summary>
    [JsonPropertyName("state")]
    public string? State { get; set; }

    /// <summary>PIN / postal code.</summary>
    [JsonPropertyName("pincode")]
    public string? Pincode { get; set; }

    /// <summary>Email address.</summary>
    [JsonPropertyName("email")]
    public string? Email { get; set; }

    /// <summary>Phone number.</summary>
    [JsonPropertyName("phone")]
    public string? Phone { get; set; }

    /// <summary>Contact person name.</summary>
    [JsonPropertyName("contact")]
    public string? Contact { get; set; }

    /// <summary>Single free-form address string (joined address lines); see also <c>address_lines</c> for the ordered list.</summary>
    [JsonPropertyName("address")]
    public string? Address { get; set; }

    /// <summary>PAN (10-char Permanent Account Number).</summary>
    [JsonPropertyName("pan")]
    public string? Pan { get; set; }

    /// <summary>Mailing / letter name when it differs from the ledger name.</summary>
    [JsonPropertyName("mailing_name")]
    public string? MailingName { get; set; }

    /// <summary>Effective-from date (YYYYMMDD) for the mailing details.</summary>
    [JsonPropertyName("mailing_from")]
    public string? MailingFrom { get; set; }

    /// <summary>Effective-from date (YYYYMMDD) for the GST details.</summary>
    [JsonPropertyName("gst_from")]
    public string? GstFrom { get; set; }

    /// <summary>Standard credit period in days; <c>null</c> when Tally stores <c>0</c>.</summary>
    [JsonPropertyName("credit_days")]
    public double? CreditDays { get; set; }

    /// <summary>GST registration type enum (Regular / Composition / Consumer / Unregistered / Overseas / SEZ).</summary>
    [JsonPropertyName("gst_registration_type")]
    public string? GstRegistrationType { get; set; }

    /// <summary>Party's bank name (beneficiary details).</summary>
    [JsonPropertyName("bank_name")]
    public string? BankName { get; set; }

    /// <summary>Party's bank branch IFSC code (beneficiary details).</summary>
    [JsonPropertyName("ifsc")]
    public string? Ifsc { get; set; }

    /// <summary>Party's bank account number (beneficiary details).</summary>
    [JsonPropertyName("account_number")]
    public string? AccountNumber { get; set; }

    /// <summary>Effective GST duty head — the ledger's own head or inherited from the parent (e.g. <c>CGST</c> / <c>SGST/UTGST</c> / <c>Integrated Tax</c>); <c>null</c> for non-GST ledgers.</summary>
    [JsonPropertyName("gst_duty_head")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? GstDutyHead { get; set; }

    /// <summary>Effective GST rate (%) valid today — own rate or inherited from the parent — resolving historical rate revisions.</summary>
    [JsonPropertyName("gst_rate")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public double? GstRate { get; set; }

    /// <summary>Effective tax classification (e.g. Taxable, Exempt, Nil Rated, Zero Rated); <c>null</c> for outputs the provider can't express.</summary>
    [JsonPropertyName("gst_taxability")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? GstTaxability { get; set; }

    /// <summary>Supply type the effective GST details apply to — <c>Goods</c> / <c>Services</c> / <c>Both</c> — for party ledgers whose supply mix varies (e.g. trading vs job-work vs repair).</summary>
    [JsonPropertyName("gst_supply_type")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? GstSupplyType { get; set; }

    /// <summary><c>true</c> when the party is a Special Economic Zone (SEZ) party.</summary>
    [JsonPropertyName("is_sez")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? IsSez { get; set; }

    /// <summary>Country of the address / GST registration, when recorded.</summary>
    [JsonPropertyName("country")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Country { get; set; }

    /// <summary>Ledger-level HSN/SAC (party ledgers whose supply mix varies by line, e.g. trading vs job-work vs repair) — distinct from the per-item <c>hsn</c> on a <see cref="StockItem"/>.</summary>
    [JsonPropertyName("hsn")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Hsn { get; set; }

    /// <summary>Description attached to the ledger-level HSN/SAC classification.</summary>
    [JsonPropertyName("hsn_description")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? HsnDescription { get; set; }

    /// <summary>All address lines in line order (Tally splits long addresses across several lines).</summary>
    [JsonPropertyName("address_lines")]
    public List<string> AddressLines { get; set; } = new();

    /// <summary><c>true</c> when the ledger is cost-centre enabled.</summary>
    [JsonPropertyName("cost_centres_on")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? CostCentresOn { get; set; }
}
