/*
 * Turns Tally records into the service's ingest JSON and uploads the masters. The To* normalisers
 * trim text, drop records without a guid or name, and through O leave out null fields. ToVoucher
 * combines Total, GstLinesFor and IsExport with lookups in the optional UploadContext. Batches
 * packs items under both a count cap and a UTF-8 byte cap. UploadMastersAsync uses it to post
 * ledgers in batches, repeating the groups in every batch and adding stock, cost, godown and
 * company data only to the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;
using static TallyConnector.Core.Store.LocalStore;
using static TallyConnector.Core.Tally.TallyClient;

namespace TallyConnector.Core.Cloud {
    public static partial class CashflowApi {
        // ---------- normalisers: Tally data → ingest bodies ----------

        private static string Str(string v) { return (v ?? "").Trim(); }

        /// <summary>
        /// Items without a trimmed guid or name are dropped. A blank HSN becomes null, so the key
        /// is left out.
        /// </summary>
        public static JsonArray ToStockItems(IEnumerable<StockItem> items) =>
            new JsonArray(items.Where(s => Str(s.Guid).Length > 0 && Str(s.Name).Length > 0).Select(s => {
                var o = O(
                    ("guid", Str(s.Guid)), ("name", Str(s.Name)), ("group", s.Group), ("unit", s.Unit),
                    ("hsn", Str(s.Hsn).Length > 0 ? Str(s.Hsn) : null), ("gstRate", s.GstRate),
                    ("openingQty", s.OpeningQty), ("openingValue", s.OpeningValue), ("standardPrice", s.StandardPrice),
                    ("category", s.Category), ("description", s.Description),
                    ("closingQty", s.ClosingQty), ("closingValue", s.ClosingValue), ("closingRate", s.ClosingRate),
                    ("mrp", s.Mrp));
                WithAlt(o, s);
                // The aliases key appears only when the item has at least one alias.
                return s.Aliases.Count > 0 ? WithArray(o, "aliases", s.Aliases) : o;
            }).ToArray());

        // altUnit is emitted only together with a live conversion.
        static JsonObject WithAlt(JsonObject o, StockItem s) {
            // Conversion is nullable, so a missing conversion also counts as not live.
            bool live = !string.IsNullOrWhiteSpace(s.AltUnit) && s.Conversion is > 0;
            // When the alternate unit was not read and is not live, no alt keys are written. When
            // it was read but is not live, all three keys are written as explicit JSON nulls.
            if (!live && !s.AltRead) return o;
            o["altUnit"] = live ? s.AltUnit.Trim() : null;
            // A missing or non-positive denominator becomes 1. For example, AltUnit "Box" with
            // Conversion 12 and Denominator null gives altUnit "Box", denominator 1 and conversion
            // 12.
            o["denominator"] = live ? (s.Denominator is > 0 ? s.Denominator.Value : 1) : null;
            o["conversion"] = live ? s.Conversion.Value : null;
            return o;
        }

        /// <summary>
        /// Sets the array on the same object and returns it, so the caller can use the result as
        /// the array element.
        /// </summary>
        static JsonNode WithArray(JsonObject o, string key, IEnumerable<string> xs) {
            o[key] = new JsonArray(xs.Select(x => (JsonNode)x).ToArray()); return o;
        }

        public static JsonArray ToCostMasters(IEnumerable<StockMaster> xs) =>
            new JsonArray(xs.Where(x => Str(x.Name).Length > 0)
                .Select(x => (JsonNode)O(("name", Str(x.Name)), ("category", x.Category), ("parent", x.Parent))).ToArray());

        /// <summary>
        /// Returns null when the godowns were not read, rather than an empty array;
        /// UploadMastersAsync only sends godowns when this is not null.
        /// </summary>
        public static JsonArray ToGodowns(Masters m) => m.Godowns is null ? null : ToStockMasters(m.Godowns);

        public static JsonArray ToStockMasters(IEnumerable<StockMaster> xs) =>
            new JsonArray(xs.Where(x => Str(x.Name).Length > 0)
                .Select(x => (JsonNode)O(("name", Str(x.Name)), ("parent", x.Parent))).ToArray());

        /// <summary>
        /// Parent and primaryGroup go through Str, which never returns null, so those keys are
        /// always present, at worst as "". The guid is left out when blank.
        /// </summary>
        public static JsonArray ToGroups(IEnumerable<Tally.Group> groups) =>
            new JsonArray(groups.Where(g => Str(g.Name).Length > 0).Select(g => (JsonNode)O(
                ("name", Str(g.Name)), ("parent", Str(g.Parent)), ("primaryGroup", Str(g.PrimaryGroup)), ("guid", Str(g.Guid).Length > 0 ? Str(g.Guid) : null), ("nature", g.Nature), ("isRevenue", g.IsRevenue), ("affectsGrossProfit", g.AffectsGrossProfit), ("isDeemedPositive", g.IsDeemedPositive),
                ("sortPosition", g.SortPosition))).ToArray());

        public static JsonArray ToLedgers(IEnumerable<Ledger> ledgers) =>
            new JsonArray(ledgers.Where(l => Str(l.Guid).Length > 0 && Str(l.Name).Length > 0).Select(l => {
                var o = O(("guid", Str(l.Guid)), ("name", Str(l.Name)), ("parent", Str(l.Parent)),
                    ("closingBalance", l.ClosingBalance), ("openingBalance", l.OpeningBalance),
                    ("gstDutyHead", l.GstDutyHead), ("gstRate", l.GstRate), ("gstTaxability", l.GstTaxability), ("gstSupplyType", l.GstSupplyType),
                    ("isSez", l.IsSez), ("country", Str(l.Country).Length > 0 ? Str(l.Country) : null));
                // HSN fields are assigned directly, so a blank value is sent as an explicit JSON
                // null instead of being left out.
                o["hsn"] = Str(l.Hsn).Length > 0 ? Str(l.Hsn) : null;
                o["hsnDescription"] = Str(l.HsnDescription).Length > 0 ? Str(l.HsnDescription) : null;
                if (EmailRe.IsMatch(Str(l.Email))) o["email"] = Str(l.Email);
                // Each optional contact, bank and GST field is sent trimmed and only when
                // non-blank.
                foreach (var (k, v) in new[] { ("phone", l.Phone), ("address", l.Address), ("gstin", l.Gstin),
                    ("gstRegistrationType", l.GstRegistrationType), ("bankName", l.BankName), ("ifscCode", l.Ifsc),
                    ("accountNumber", l.AccountNumber), ("state", l.State), ("pincode", l.Pincode),
                    ("contact", l.Contact), ("pan", l.Pan), ("mailingName", l.MailingName) })
                    if (Str(v).Length > 0) o[k] = Str(v);
                if (l.AddressLines.Count > 0) o["addressLines"] = new JsonArray(l.AddressLines.Select(a => (JsonNode)a).ToArray());
                // Only a positive credit period is sent, formatted with up to three decimals: 30
                // gives "30 Days" and 7.5 gives "7.5 Days".
                if (l.CreditDays is > 0) o["creditPeriod"] = $"{l.CreditDays.Value:0.###} Days";
                if (l.CostCentresOn is bool cc) o["costCentresOn"] = cc;   // only emit when Tally volunteered the fact
                return o;
            }).ToArray());

        /// <summary>
        /// A non-zero voucher amount wins. Otherwise the first party line's signed amount is used,
        /// then the largest absolute line amount, then 0 when there are no named lines. For
        /// example, Amount 0 with no party line and lines of -500 and 500 gives 500.
        /// </summary>
        public static double Total(Voucher v) {
            var lines = v.Lines.Where(l => Str(l.Ledger).Length > 0).ToList();
            var party = lines.FirstOrDefault(l => l.Party);
            return v.Amount == 0 ? party?.Amount ?? lines.Select(l => Math.Abs(l.Amount)).DefaultIfEmpty(0).Max() : v.Amount;
        }

        /// The GST lines for one voucher: the voucher's own GST lines, or, for a GST base voucher type,
        /// one line per non-party ledger without a duty head that carries a GST rate or taxability or
        /// sits under Sales/Purchase Accounts. HSN, rate and UQC fall back to the upload context; the
        /// tax amounts are always sent as null. Null when there are no lines.
        public static JsonArray GstLinesFor(Voucher v, UploadContext ctx) {
            // Copies into a new list, so the derived lines added below never change the voucher's
            // own GstLines.
            var gst = (v.GstLines ?? new List<GstLine>()).ToList();
            if (gst.Count == 0 && v.BaseType != null && GstBases.Contains(v.BaseType) && ctx != null) {
                foreach (var l in v.Lines.Where(x => !x.Party && Str(x.Ledger).Length > 0)) {
                    // Ledgers missing from the context and ledgers with a GST duty head (the tax
                    // ledgers themselves) are skipped.
                    if (!ctx.LedgerByName.TryGetValue(NameKey(l.Ledger), out var led) || led.GstDutyHead != null) continue;
                    var pg = CleanName(led.PrimaryGroup);
                    // A ledger counts as a GST line when it carries a rate or a taxability, or
                    // when its cleaned primary group is Sales Accounts or Purchase Accounts.
                    if ((led.GstRate != null || led.GstTaxability != null
                            || Regex.IsMatch(pg, @"^(sales|purchase) accounts$", RegexOptions.IgnoreCase)))
                        gst.Add(new GstLine { Ledger = l.Ledger, Taxable = Math.Abs(l.Amount), Rate = led.GstRate, Taxability = led.GstTaxability });
                }
            }
            if (gst.Count == 0) return null;   // no GST data → omit
            return new JsonArray(gst.Select(g => {
                string k = NameKey(g.Item);
                // HSN comes first from the line, then from the item map for item lines, then from
                // the ledger's own HSN for ledger-only lines.
                string hsn = g.Hsn ?? (g.Item != null && ctx != null && ctx.HsnByItem.TryGetValue(k, out var h) ? h
                             : g.Item == null && g.Ledger != null && ctx != null && ctx.LedgerByName.TryGetValue(NameKey(g.Ledger), out var ge) ? ge.Hsn : null);
                // Only item lines fall back to the context for the rate; derived ledger lines
                // already carry the ledger's rate.
                double? rate = g.Rate ?? (g.Item != null && ctx != null && ctx.RateByItem.TryGetValue(k, out var r) ? r : null);
                string u = g.Unit ?? (g.Item != null && ctx != null && ctx.UnitByItem.TryGetValue(k, out var uv) ? uv : null);
                // The UQC is looked up only through the unit, and only when a context is given.
                string uqc = u != null && ctx != null && ctx.UqcByUnit.TryGetValue(u, out var qc) ? qc : null;
                return (JsonNode)new JsonObject {
                    ["hsn"] = hsn, ["desc"] = g.Desc ?? g.Item ?? g.Ledger, ["item"] = g.Item,
                    ["ledger"] = g.Item == null ? g.Ledger : null,
                    ["uqc"] = uqc, ["qty"] = g.Qty,
                    ["taxable"] = Math.Round(g.Taxable * 100) / 100, ["rate"] = rate,
                    ["taxability"] = g.Taxability,
                    ["igst"] = null!, ["cgst"] = null!, ["sgst"] = null!, ["cess"] = null!,
                };   // tax amounts are always left null
            }).ToArray());
        }

        /// True when the voucher is an export: a party country other than India, a shipping bill
        /// number or a port code.
        public static bool IsExport(Voucher v) =>
            Str(v.Country).Length > 0 && !Regex.IsMatch(Str(v.Country), "^india$", RegexOptions.IgnoreCase)
            || Str(v.ShippingBillNo).Length > 0 || Str(v.PortCode).Length > 0;

        /// <summary>
        /// Returns null when the guid, type or date is blank; UploadVouchersAsync counts those
        /// vouchers and leaves them out.
        /// </summary>
        public static JsonObject ToVoucher(Voucher v, IReadOnlyDictionary<string, string> hsnByItem = null, UploadContext ctx = null) {
            // no HSN map given: build one from the context for this voucher's items
            if (hsnByItem == null && ctx != null)
                hsnByItem = ctx.HsnByItem.Count > 0
                    ? v.Stock.Select(s => s.Item).Distinct().Where(i => ctx.HsnByItem.ContainsKey(NameKey(i)))
                        .ToDictionary(i => i, i => ctx.HsnByItem[NameKey(i)])
                    : null;
            // The HSN map above is built before this check, so it also exists for vouchers that
            // are rejected.
            if (Str(v.Guid).Length == 0 || Str(v.Type).Length == 0 || Str(v.Date).Length == 0) return null;
            var lines = v.Lines.Where(l => Str(l.Ledger).Length > 0).ToList();
            var party = lines.FirstOrDefault(l => l.Party);
            double amount = Total(v);
            var o = O(("guid", Str(v.Guid)), ("voucherNumber", Str(v.Number)), ("voucherType", Str(v.Type)),
                ("date", Str(v.Date)), ("partyName", Str(v.Party).Length > 0 ? Str(v.Party) : (party?.Ledger ?? "")), ("amount", amount));
            o["ledgerEntries"] = new JsonArray(lines.Select(l => (JsonNode)O(
                ("ledgerName", l.Ledger), ("amount", l.Amount), ("isDebit", l.Amount < 0))).ToArray());
            // Bill allocations from every line are gathered into one list; a bill needs both a
            // name and a type.
            o["billAllocations"] = new JsonArray(lines.SelectMany(l => l.Bills.Where(b => Str(b.Name).Length > 0 && Str(b.Type).Length > 0)
                .Select(b => (JsonNode)O(("ledgerName", l.Ledger), ("name", Str(b.Name)), ("billType", Str(b.Type)), ("amount", b.Amount)))).ToArray());
            // HSN per stock line from the item map
            o["inventoryEntries"] = new JsonArray(v.Stock.Where(s => Str(s.Item).Length > 0).Select(s => (JsonNode)O(("itemName", s.Item), ("quantity", s.Qty),
                ("rate", s.Rate), ("amount", s.Amount), ("hsnCode", hsnByItem != null && hsnByItem.TryGetValue(s.Item, out var h) ? h : ""),
                ("ledger", Str(s.Ledger)), ("discount", s.Discount))).ToArray());
            // With no base type, the voucher type name decides: "Local Sales Order" matches
            // OrderRe, so isOrderVoucher is true.
            o["isOrderVoucher"] = v.BaseType != null ? OrderBases.Contains(v.BaseType) : OrderRe.IsMatch(v.Type);
            o["isInventoryVoucher"] = v.BaseType != null ? InventoryBases.Contains(v.BaseType) : InventoryRe.IsMatch(v.Type);
            if (v.BaseType != null) o["baseVoucherType"] = v.BaseType;   // the base type drives the flags above
            foreach (var (k, val) in new[] { ("partyGstin", v.PartyGstin), ("gstRegistrationType", v.GstRegistrationType), ("stateName", v.StateName),
                ("portCode", v.PortCode), ("shippingBillNo", v.ShippingBillNo), ("shippingBillDate", v.ShippingBillDate),
                ("originalInvoiceNo", v.OriginalInvoiceNo), ("originalInvoiceDate", v.OriginalInvoiceDate) })
                if (Str(val).Length > 0) o[k] = Str(val);
            if (v.IsReverseCharge is bool rc) o["isReverseCharge"] = rc;
            // isExport is sent only when some base-type or GST field is present; otherwise the key
            // is left out.
            if (v.BaseType != null || v.GstLines != null || v.PartyGstin != null || v.Country != null) o["isExport"] = IsExport(v);
            if (GstLinesFor(v, ctx) is JsonArray gl) o["gstLines"] = gl;
            if (Str(v.Narration).Length > 0) o["narration"] = Str(v.Narration);
            if (Str(v.Reference).Length > 0) o["reference"] = Str(v.Reference);
            if (Str(v.PlaceOfSupply).Length > 0) o["placeOfSupply"] = Str(v.PlaceOfSupply);
            // The e-invoice and e-way bill blocks are sent only when the IRN or the bill number is
            // non-empty.
            if (v.EInvoice is EInvoice ei && ei.Irn is string irn && irn.Length > 0)
                o["eInvoice"] = O(("irn", ei.Irn), ("ackNo", ei.AckNo), ("ackDate", ei.AckDate), ("signedQr", ei.SignedQr), ("cancelled", ei.Cancelled));
            if (v.EWayBill is EWayBill ew && ew.Number is string ewn && ewn.Length > 0)
                o["eWayBill"] = O(("number", ew.Number), ("date", ew.Date), ("validUpto", ew.ValidUpto), ("vehicle", ew.Vehicle), ("transporter", ew.Transporter), ("mode", ew.Mode), ("distance", ew.Distance));
            return o;
        }

        /// Split into batches under a count cap AND a byte cap; the overhead is counted into every
        /// batch's byte budget.
        public static List<List<JsonNode>> Batches(IEnumerable<JsonNode> items, int max, int bytes = 716_800, int overhead = 0) {
            // Each batch's byte count starts at the overhead, so the space reserved for the rest
            // of the envelope counts against the cap.
            var result = new List<List<JsonNode>>(); var cur = new List<JsonNode>(); int curBytes = overhead;
            foreach (var item in items) {
                // The extra byte counts the comma that separates array elements.
                int b = Encoding.UTF8.GetByteCount(item.ToJsonString(JsonCompact)) + 1;
                // A new batch starts only when the current one is non-empty, so an item larger
                // than the cap still goes out alone. For example, with max 2, a cap of 100 and
                // overhead 20, three 31-byte items fill 51, then 82, and the third starts a new
                // batch on the count cap.
                if (cur.Count > 0 && (cur.Count >= max || curBytes + b > bytes)) { result.Add(cur); cur = new(); curBytes = overhead; }
                cur.Add(item); curBytes += b;
            }
            // Empty input returns an empty list, not one empty batch.
            if (cur.Count > 0) result.Add(cur);
            return result;
        }

        public static async Task<UploadResult> UploadMastersAsync(string server, string apiKey,
            Masters masters, Action<int, int> onBatch = null, CancellationToken ct = default) {
            var groups = ToGroups(masters.Groups);
            var ledgers = ToLedgers(masters.Ledgers);
            // With no usable ledgers nothing is posted at all, not even groups or stock data.
            if (ledgers.Count == 0) return UploadResult.Zero;
            // Groups ride in every batch, so their size plus envelope room is reserved in each
            // batch's budget.
            int groupBytes = Encoding.UTF8.GetByteCount(groups.ToJsonString(JsonCompact)) + 200;   // envelope overhead
            // The first batch also carries the stock, cost, godown and company data, so its budget
            // reserves their size as well.
            var extras = new JsonObject(); AddFirstBatch(extras, masters);
            int firstBytes = Encoding.UTF8.GetByteCount(extras.ToJsonString(JsonCompact));
            var head = Batches(ledgers, 2000, overhead: groupBytes + firstBytes);
            var parts = head.Take(1).Concat(Batches(ledgers.Skip(head[0].Count), 2000, overhead: groupBytes)).ToList();
            var total = UploadResult.Zero;
            for (int i = 0; i < parts.Count; i++) {
                var body = new JsonObject {
                    ["batchId"] = $"ledgers-{i + 1}-of-{parts.Count}",
                    ["ledgers"] = new JsonArray(parts[i].Select(x => JsonNode.Parse(x.ToJsonString())).ToArray()),
                    ["groups"] = JsonNode.Parse(groups.ToJsonString()), ["groupsComplete"] = groups.Count > 0 };
                // Stock, cost, godown and company data go only in the first batch.
                if (i == 0) foreach (var kv in extras) body[kv.Key] = JsonNode.Parse(kv.Value.ToJsonString());
                var r = await CallAsync(server, "/tally/ingest/ledgers", "POST", body.ToJsonString(JsonCompact), null, apiKey, 180_000, ct);
                // Results from all batches are added together; an exception from any batch stops
                // the remaining ones.
                total = total.Add(UploadResult.From(r));
                onBatch?.Invoke(i + 1, parts.Count);
            }
            return total;
        }

        private static void AddFirstBatch(JsonObject body, Masters masters) {
            if (masters.StockItems.Count > 0) body["stockItems"] = ToStockItems(masters.StockItems);
            if (masters.StockGroups.Count + masters.StockCategories.Count + masters.Units.Count > 0) { body["stockGroups"] = ToStockMasters(masters.StockGroups); body["stockCategories"] = ToStockMasters(masters.StockCategories); body["units"] = ToStockMasters(masters.Units); }
            if (masters.CostCategories != null && masters.CostCentres != null) { body["costCategories"] = ToCostMasters(masters.CostCategories); body["costCentres"] = ToCostMasters(masters.CostCentres); }   // only when both lists were read
            { var gds = ToGodowns(masters); if (gds != null) body["godowns"] = gds; }   // only when the godowns were read
            body["company"] = O(
                ("name", masters.Company.Name), ("gstin", masters.Company.Gstin), ("pan", masters.Company.Pan),
                ("address", masters.Company.Address), ("state", masters.Company.State), ("pincode", masters.Company.Pincode),
                ("phone", masters.Company.Phone), ("email", masters.Company.Email), ("booksFrom", masters.Company.BooksFrom ?? masters.Company.PeriodFrom), ("costCentresOn", masters.Company.CostCentresOn));
        }
    }
}
