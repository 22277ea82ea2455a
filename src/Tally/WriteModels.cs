/*
 * Holds the JSON shapes sent for import. WriteVoucher carries either a voucher or a master, and
 * its Kind string decides which; WriteLine, WriteItem and the small order, cost-centre and
 * alteration types sit inside it as nested objects. Wire names come from JsonPropertyName
 * attributes. JsonIgnore members stay local and feed the kind flags and the Describe summary. The
 * Is flags depend on Kind alone, while an Action of exactly "alter" switches each description, and
 * IsAlter for vouchers, to the change form.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// The accounting / bill-adjustment entry attached to a ledger row. billType is "New Ref",
/// "Advance" or "Agst Ref" when you want to pin the adjustment explicitly; left empty, Tally
/// works it out from the ledger's bill-wise setting.
public sealed class WriteLine
{
    /// <summary>
    /// Starts as an empty string rather than null, so a row built without a ledger still serialises
    /// a string value.
    /// </summary>
    [JsonPropertyName("ledger")] public string Ledger { get; set; } = "";
    [JsonPropertyName("amount")] public double Amount { get; set; }
    [JsonPropertyName("billRef")] public string? BillRef { get; set; }
    [JsonPropertyName("billType")] public string? BillType { get; set; }
    /// <summary>
    /// Nullable, so it keeps three states apart: not stated, on, and off.
    /// </summary>
    [JsonPropertyName("costCentre")] public bool? CostCentre { get; set; }
}

/// One cost-centre allocation.
public sealed class CostCentreRef
{
    [JsonPropertyName("category")] public string Category { get; set; } = "";
    [JsonPropertyName("name")] public string Name { get; set; } = "";
}

/// <summary>
/// One inventory row of a voucher. The same shape serves invoice items and the in and out movements
/// of a stock journal.
/// </summary>
public sealed class WriteItem
{
    [JsonPropertyName("item")] public string Item { get; set; } = "";
    [JsonPropertyName("qty")] public double Qty { get; set; }
    [JsonPropertyName("unit")] public string Unit { get; set; } = "";
    [JsonPropertyName("rate")] public double Rate { get; set; }
    [JsonPropertyName("discountPct")] public double DiscountPct { get; set; }
    [JsonPropertyName("amount")] public double Amount { get; set; }
    [JsonPropertyName("ledger")] public string Ledger { get; set; } = "";

    // Second unit, where one is kept: qty × factor = baseQty, the figure Tally tallies stock in.
    [JsonPropertyName("baseUnit")] public string? BaseUnit { get; set; }
    [JsonPropertyName("baseQty")] public double? BaseQty { get; set; }
    /// <summary>
    /// All three are nullable, so a row kept in a single unit leaves them unset. Nothing here
    /// checks that qty times factor equals baseQty.
    /// </summary>
    [JsonPropertyName("factor")] public double? Factor { get; set; }

    // Godown, where it is kept. On a transfer it is the godown goods leave and toGodown is
    // the godown they arrive at.
    [JsonPropertyName("godown")] public string? Godown { get; set; }
    /// <summary>
    /// Read only together with godown. A row with no transfer leaves it null.
    /// </summary>
    [JsonPropertyName("toGodown")] public string? ToGodown { get; set; }

    // Order number this line bills.
    [JsonPropertyName("orderNo")] public string? OrderNo { get; set; }
}

/// Order terms an invoice carries.
public sealed class OrderInfo
{
    [JsonPropertyName("dueDate")] public string? DueDate { get; set; }
}

/// An invoice's link back to the order it bills.
public sealed class OrderLink
{
    /// <summary>
    /// Starts empty rather than null, so a link always carries a number string even before one is
    /// set.
    /// </summary>
    [JsonPropertyName("number")] public string Number { get; set; } = "";
    [JsonPropertyName("dueDate")] public string? DueDate { get; set; }
}

/// The existing voucher an alteration applies to.
public sealed class AlterOf
{
    /// <summary>
    /// Starts empty. Voucher alters rely on number, date and type instead, so an empty guid does
    /// not stop those from naming a voucher.
    /// </summary>
    [JsonPropertyName("guid")] public string Guid { get; set; } = "";

    /// Voucher alters name the voucher by NUMBER + DATE + VOUCHERTYPE, Tally's own identity.
    [JsonPropertyName("number")] public string? Number { get; set; }
    [JsonPropertyName("date")] public string Date { get; set; } = "";
    [JsonPropertyName("voucherType")] public string VoucherType { get; set; } = "";

    /// The bill total the voucher carries on the books, to tell apart vouchers that share a number.
    [JsonPropertyName("amount")] public double Amount { get; set; }
}

/// A voucher as read from Tally, beside its master id and its shaped form.
public sealed record LiveVoucher(string MasterId, XNode Node, Voucher Shaped);
/// <summary>
/// The outcome of one import. Error and TallyVoucherId are nullable, so either may be absent
/// whatever Ok says.
/// </summary>
public sealed record ImportResult(bool Ok, string? Error, string? TallyVoucherId = null);

/// One voucher for /import, in Tally's own terms.
public sealed class WriteVoucher
{
    // voucher
    [JsonPropertyName("id")] public string Id { get; set; } = "";
    [JsonPropertyName("voucherType")] public string VoucherType { get; set; } = "";
    [JsonPropertyName("number")] public string? Number { get; set; }
    /// <summary>
    /// Eight digits, year then month then day, with no separators.
    /// </summary>
    [JsonPropertyName("date")] public string Date { get; set; } = "";       // Tally form: 20260713
    [JsonPropertyName("reference")] public string? Reference { get; set; }
    [JsonPropertyName("narration")] public string? Narration { get; set; }
    [JsonPropertyName("party")] public string? Party { get; set; }
    [JsonPropertyName("lines")] public List<WriteLine> Lines { get; set; } = new();
    /// <summary>
    /// Both lists start empty, so callers can add rows without a null check. The stock-journal
    /// lists below stay null until set.
    /// </summary>
    [JsonPropertyName("items")] public List<WriteItem> Items { get; set; } = new();

    // stock journal movements
    [JsonPropertyName("in")] public List<WriteItem>? In { get; set; }
    /// <summary>
    /// Goods consumed or sent out by a stock journal, mirroring In for goods received.
    /// </summary>
    [JsonPropertyName("out")] public List<WriteItem>? Out { get; set; }

    // purchase order on invoices, sales order on orders
    [JsonPropertyName("againstOrder")] public OrderLink? AgainstOrder { get; set; }
    [JsonPropertyName("order")] public OrderInfo? Order { get; set; }
    /// <summary>
    /// Sent as plain text beside the order link. No property here ties the two together.
    /// </summary>
    [JsonPropertyName("trackingNumber")] public string? TrackingNumber { get; set; }

    /// The voucher this one alters, used when Action is "alter".
    [JsonPropertyName("alter")] public AlterOf? Alter { get; set; }

    // master
    [JsonIgnore] public bool IsAlter => !IsMaster && Action == "alter" && Alter != null;

    /// <summary>
    /// Compared with case-sensitive string equality by every Is flag below. A value that matches no
    /// master kind makes the object a voucher as far as IsMaster and Describe are concerned.
    /// </summary>
    [JsonPropertyName("kind")] public string Kind { get; set; } = "";
    /// <summary>
    /// Only the exact string "alter" is ever tested. Null or any other value is described as a new
    /// entry.
    /// </summary>
    [JsonPropertyName("action")] public string? Action { get; set; }
    [JsonPropertyName("name")] public string? Name { get; set; }

    /// Tally's PARENT — the group a master is filed under.
    [JsonPropertyName("parent")] public string? Parent { get; set; }

    // ledger
    [JsonPropertyName("gstin")] public string? Gstin { get; set; }
    [JsonPropertyName("gstRegistrationType")] public string? GstRegistrationType { get; set; }
    [JsonPropertyName("state")] public string? State { get; set; }
    [JsonPropertyName("address")] public List<string>? Address { get; set; }
    [JsonPropertyName("pincode")] public string? Pincode { get; set; }
    [JsonPropertyName("phone")] public string? Phone { get; set; }
    [JsonPropertyName("email")] public string? Email { get; set; }
    [JsonPropertyName("contact")] public string? Contact { get; set; }
    [JsonPropertyName("creditDays")] public int? CreditDays { get; set; }
    /// <summary>
    /// Nullable, so an unset balance is kept apart from a zero balance.
    /// </summary>
    [JsonPropertyName("openingBalance")] public double? OpeningBalance { get; set; }

    // bank details
    [JsonPropertyName("bankName")] public string? BankName { get; set; }
    [JsonPropertyName("ifsc")] public string? Ifsc { get; set; }
    [JsonPropertyName("accountNumber")] public string? AccountNumber { get; set; }

    /// The ledger's own PAN/IT No.
    [JsonPropertyName("pan")] public string? Pan { get; set; }

    /// Other names the master goes by.
    [JsonPropertyName("aliases")] public List<string>? Aliases { get; set; }

    // stock category
    [JsonPropertyName("description")] public string? Description { get; set; }

    // stock item — HSN and GST rate travel with each item.
    [JsonPropertyName("category")] public string? Category { get; set; }
    [JsonPropertyName("unit")] public string? Unit { get; set; }
    [JsonPropertyName("hsn")] public string? Hsn { get; set; }
    /// <summary>
    /// JsonIgnore keeps this out of the payload; it stays on the local object only.
    /// </summary>
    [JsonIgnore] public string? HsnFrom { get; set; }
    [JsonPropertyName("gstRate")] public double? GstRate { get; set; }
    /// <summary>
    /// Local only, like HsnFrom; it never reaches the import payload.
    /// </summary>
    [JsonIgnore] public string? ItemGstFrom { get; set; }

    [JsonPropertyName("standardRate")] public double? StandardRate { get; set; }
    [JsonPropertyName("mrp")] public double? Mrp { get; set; }
    [JsonPropertyName("openingQty")] public double? OpeningQty { get; set; }
    [JsonPropertyName("openingRate")] public double? OpeningRate { get; set; }

    /// UNIT master.
    [JsonPropertyName("formalName")] public string? FormalName { get; set; }
    /// <summary>
    /// Nullable, so leaving it unset is kept apart from asking for zero decimal places.
    /// </summary>
    [JsonPropertyName("decimals")] public int? Decimals { get; set; }

    /// The unit's quantity code.
    [JsonPropertyName("uqc")] public string? Uqc { get; set; }

    /// A compound unit, pushed as its base unit, additional unit and conversion.
    /// A simple unit leaves all three empty.
    [JsonPropertyName("baseUnits")] public string? BaseUnits { get; set; }
    [JsonPropertyName("additionalUnits")] public string? AdditionalUnits { get; set; }
    /// <summary>
    /// UnitName formats this with "0.####" and the invariant culture, so 20 prints as "20" and 2.5
    /// as "2.5", with at most four decimals and always a dot.
    /// </summary>
    [JsonPropertyName("conversion")] public double? Conversion { get; set; }

    /// The unit's display string — "Box of 20 Pcs" for a compound unit, the plain name otherwise.
    public static string UnitName(WriteVoucher u) => u.IsCompoundUnit
        ? u.BaseUnits!.Trim() + " of " + u.Conversion!.Value.ToString("0.####", CultureInfo.InvariantCulture) + " " + u.AdditionalUnits!.Trim()
        : (u.Name ?? "").Trim();

    /// <summary>
    /// All three parts must be present, and Conversion must be above zero; null, zero and negatives
    /// all fail. UnitName's null-forgiving reads rely on this guard. For example, base "Box ",
    /// additional " Pcs" and conversion 20 give "Box of 20 Pcs". With any part missing, UnitName
    /// falls back to the trimmed Name, or an empty string when Name is null.
    /// </summary>
    [JsonIgnore] public bool IsCompoundUnit =>
        !string.IsNullOrWhiteSpace(BaseUnits) && !string.IsNullOrWhiteSpace(AdditionalUnits) && Conversion is > 0;

    // master kinds
    [JsonIgnore] public bool IsUnit => Kind == "unit";
    [JsonIgnore] public bool IsCostCategory => Kind == "cost_category";
    [JsonIgnore] public bool IsCostCentre => Kind == "cost_centre";

    [JsonPropertyName("costCentresOn")] public bool? CostCentresOn { get; set; }
    /// <summary>
    /// The voucher's own cost-centre allocation, a nested object; WriteLine's costCentre is only a
    /// flag.
    /// </summary>
    [JsonPropertyName("costCentre")] public CostCentreRef? CostCentre { get; set; }

    /// The second unit.
    [JsonPropertyName("altUnit")] public string? AltUnit { get; set; }
    [JsonPropertyName("denominator")] public double? Denominator { get; set; }
    /// <summary>
    /// Nullable, so an unset flag is kept apart from an explicit false.
    /// </summary>
    [JsonPropertyName("billWise")] public bool? BillWise { get; set; }

    /// Group-level tax behaviour.
    [JsonPropertyName("taxType")] public string? TaxType { get; set; }
    [JsonPropertyName("gstDutyHead")] public string? GstDutyHead { get; set; }

    // rename on alter
    [JsonPropertyName("newName")] public string? NewName { get; set; }

    // ledger local corrections — mailing name and where corrections came from
    [JsonIgnore] public string? MailingName { get; set; }
    [JsonIgnore] public string? MailingFrom { get; set; }
    /// <summary>
    /// Local only, like MailingName and MailingFrom; none of the three is serialised.
    /// </summary>
    [JsonIgnore] public string? GstFrom { get; set; }

    [JsonIgnore] public bool IsLedger => Kind == "ledger";
    [JsonIgnore] public bool IsItem => Kind == "item";
    [JsonIgnore] public bool IsStockGroup => Kind == "stock_group";
    [JsonIgnore] public bool IsStockCategory => Kind == "stock_category";
    [JsonIgnore] public bool IsGroup => Kind == "group";
    /// <summary>
    /// Not part of IsMaster, so these kinds fall through to the voucher branch of Describe.
    /// </summary>
    [JsonIgnore] public bool IsStockVoucher => Kind is "stock_journal" or "receipt_note" or "delivery_note" or "physical_stock";
    /// <summary>
    /// Every master kind must appear here. Otherwise IsAlter would treat that kind as a voucher,
    /// and Describe would reach the voucher line for it.
    /// </summary>
    [JsonIgnore]
    public bool IsMaster => IsLedger || IsItem || IsStockGroup || IsStockCategory || IsGroup || IsUnit || IsCostCategory || IsCostCentre;

    /// <summary>
    /// True for null, blank, or "Primary" in any letter case with surrounding spaces. Describe then
    /// prints the canonical "Primary" rather than the raw text.
    /// </summary>
    static bool IsPrimaryName(string? p) => string.IsNullOrWhiteSpace(p) || string.Equals(p.Trim(), "Primary", System.StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The checks run in order and the first match wins. A unit is always called "new unit" and a
    /// stock category always "new stock category", whatever Action holds. A cost centre with a
    /// parent or category adds those in brackets. Anything else gets the voucher line, for example
    /// "Sales for Acme dated 20260713", prefixed with "change to" and the altered type and number
    /// when IsAlter holds.
    /// </summary>
    [JsonIgnore] public string Describe => IsUnit ? "new unit " + UnitName(this)   // compound name doubles as the addressing key
        : IsCostCategory ? (Action == "alter" ? "change to cost category " + Name + Renamed : "new cost category " + Name)
        : IsCostCentre ? (Action == "alter" ? "change to cost centre " + Name + Renamed + (Parent == null ? "" : " (moved under " + (IsPrimaryName(Parent) ? "Primary" : Parent.Trim()) + ")") + (string.IsNullOrWhiteSpace(Category) ? "" : " (category " + Category.Trim() + ")") : "new cost centre " + Name + (string.IsNullOrWhiteSpace(Category) ? "" : " (" + Category.Trim() + ")"))
        : IsStockCategory ? "new stock category " + Name
        : IsGroup ? (Action == "alter" ? "change to group " + Name + Renamed : "new group " + Name)
        : IsStockGroup ? (Action == "alter" ? "change to stock group " + Name + Renamed : "new stock group " + Name)
        : IsItem ? (Action == "alter" ? "change to item" : "new item") + " " + Name
        : IsLedger ? (Action == "alter" ? "change to ledger" : "new ledger") + " " + Name
        : (IsAlter ? "change to " + Alter!.VoucherType + " " + Alter.Number + ": " : "") + VoucherType + (string.IsNullOrEmpty(Party) ? "" : " for " + Party) + " dated " + Date;

    /// <summary>
    /// Empty when NewName is blank or matches Name once both are trimmed. For example, Name "Cash "
    /// with NewName "Cash" adds nothing, while NewName "Petty Cash" adds " (renamed to Petty
    /// Cash)".
    /// </summary>
    [JsonIgnore] string Renamed => string.IsNullOrWhiteSpace(NewName) || NewName!.Trim() == Name?.Trim() ? "" : " (renamed to " + NewName!.Trim() + ")";
}
