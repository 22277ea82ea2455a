/*
 * Turns a WriteVoucher request into one XML import envelope for the accounting server, posts it
 * and reads the reply. ImportAsync is the entry point. For an alteration it first reads the live
 * ledger, stock item or voucher and merges or checks it through MergeLive, MergeLiveItem,
 * ItemAlterProblem or AlterProblem. It then picks one builder by the request's kind, posts the
 * text and passes the raw reply to ParseResponse. Every builder assembles tags by string
 * concatenation and escapes values through E, so the append order here is the order the server
 * receives. AltLinesAsBase, OrderLinkAsNarration and Trace are static, so one setting holds for
 * every call in the process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace TallyConnector.Core.Tally
{
    public static class TallyWriter
    {
        /// <summary>
        /// Invoked after each post with the request id, the exact XML sent, the raw reply and the
        /// parsed result; null means no tracing. It runs only once a reply has been read, so
        /// builder errors and IO failures never reach it.
        /// </summary>
        public static Action<string, string, string, ImportResult> Trace;
        /// <summary>
        /// Godown written when an item line names none. GodownOf uses it, and so does the order
        /// branch of VoucherXml when neither the line nor the live batch row names a godown.
        /// </summary>
        public const string MainLocation = "Main Location";
        /// <summary>
        /// Batch name on every batch row this class creates, unless a live batch row already names
        /// one.
        /// </summary>
        private const string PrimaryBatch = "Primary Batch";

        /// <summary>
        /// Static and mutable. When true, LineQty writes every line whose unit differs from its
        /// base unit in the base unit alone, with the rate recomputed. It affects every later
        /// builder call in the process.
        /// </summary>
        public static bool AltLinesAsBase = false;
        /// <summary>
        /// When true, NoteXml names the orders only in the narration and possibly the reference,
        /// and writes no ORDERNO or ORDERDUEDATE on the batch rows.
        /// </summary>
        public static bool OrderLinkAsNarration = false;

        /// <summary>
        /// Money text: always two decimals with the invariant culture, so a locale with a decimal
        /// comma still writes 1234.50 for 1234.5.
        /// </summary>
        private static string N(double v) => v.ToString("0.00", CultureInfo.InvariantCulture);
        /// <summary>
        /// Quantity text: up to four decimals with trailing zeros dropped. So 3 gives 3, 2.5 gives
        /// 2.5, and 1.23456 gives 1.2346.
        /// </summary>
        private static string Q(double v) => v.ToString("0.####", CultureInfo.InvariantCulture);
        /// <summary>
        /// A null becomes an empty string before escaping, so builders can pass optional fields
        /// straight in.
        /// </summary>
        private static string E(string s) => TallyXml.Escape(s ?? "");

        /// <summary>
        /// Returns the quantity text, used for both ACTUALQTY and BILLEDQTY and always starting
        /// with a space, together with the rate text and its per-unit suffix. Example: Qty 2, Unit
        /// Box, BaseUnit Nos, Factor 12, Rate 600 gives base quantity 24. With AltLinesAsBase off
        /// the result is (" 24 Nos = 2 Box", "600.00/Box"). With it on, the result is (" 24 Nos",
        /// "50.00/Nos").
        /// </summary>
        public static (string Actual, string Billed) LineQty(WriteItem i)
        {
            var u = (i.Unit ?? "").Trim();
            var b = (i.BaseUnit ?? "").Trim();
            // The base quantity is a nonzero BaseQty first, else Qty × Factor when Factor is
            // positive, else none. A BaseQty of 0 counts as absent. Example: BaseQty 0, Qty 3,
            // Factor 10 gives 30.
            double? baseQty = i.BaseQty is { } bq && bq != 0 ? bq : (i.Factor is { } f && f > 0 ? i.Qty * f : (double?)null);
            // The two-unit form needs both units, a base quantity, and units that differ ignoring
            // case. Anything else falls through to the single-unit form below, so "nos" against
            // "Nos" writes the plain quantity.
            if (u.Length > 0 && b.Length > 0 && baseQty is { } bqv && !string.Equals(u, b, StringComparison.OrdinalIgnoreCase))
            {
                if (AltLinesAsBase)
                {
                    // Base-only line: the quantity goes in the base unit alone, and the
                    // rate is recomputed per base unit so qty × rate keeps the same amount.
                    var r = Math.Abs(bqv) > 0 ? i.Rate * i.Qty / bqv : i.Rate;
                    // Example: 2 Box at 600 with 24 Nos base gives r = 600 × 2 / 24 = 50. When the
                    // base quantity is zero, the entered rate is kept as it is. R keeps up to four
                    // decimals, so the rebuilt amount matches the line.
                    return (" " + Q(bqv) + " " + E(b), R(r) + "/" + E(b));
                }
                // Base side first, then the entered side: ' 24 Nos = 2 Box'. The rate stays per
                // the entered unit and is cut to two decimals by N.
                return (" " + Q(bqv) + " " + E(b) + " = " + Q(i.Qty) + " " + E(u), N(i.Rate) + "/" + E(u));
            }
            // A blank unit writes a bare quantity and a bare rate. Example: Qty 5 at rate 12 with
            // no unit gives ' 5' and '12.00'; with unit Kg it gives ' 5 Kg' and '12.00/Kg'.
            var unit = u.Length == 0 ? "" : " " + u;
            return (" " + Q(i.Qty) + E(unit), N(i.Rate) + (unit.Length > 0 ? "/" + E(u) : ""));
        }

        // A rate as used (qty × rate = amount), without the 2-dp cap N() applies for
        // display. They already reconcile online; capping here would push a client's
        // own amount off by a rupee.
        private static string R(double v) => v.ToString("0.00##", CultureInfo.InvariantCulture);

        /// <summary>
        /// Bank allocation children copied from the live voucher by Keep on an alteration. Any tag
        /// not listed is dropped, and the amount is always written fresh from the edit.
        /// </summary>
        private static readonly string[] BankKeep = new[] { "DATE", "INSTRUMENTDATE", "NAME", "TRANSACTIONTYPE", "PAYMENTFAVOURING",
            "TRANSFERMODE", "INSTRUMENTNUMBER", "UNIQUEREFERENCENUMBER", "PAYMENTMODE", "BANKPARTYNAME",
            "BANKNAME", "IFSCODE", "ACCOUNTNUMBER", "BANKERSDATE", "CHEQUECROSSCOMMENT" };

        /// <summary>
        /// Batch row children carried over from the live voucher when an edited item line names no
        /// godown. This keeps its godown, batch, tracking number and order link.
        /// </summary>
        private static readonly string[] BatchKeep = new[] { "GODOWNNAME", "BATCHNAME", "DESTINATIONGODOWNNAME",
            "TRACKINGNUMBER", "ORDERNO", "MFDON", "EXPIRYPERIOD" };

        /// <summary>
        /// True for any text that is not blank. MergeLive uses it to decide whether an edit touches
        /// an address or GST field.
        /// </summary>
        internal static bool HasBlock(string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// Hyphens are removed before an eight-digit test, so yyyy-MM-dd and yyyyMMdd both pass and
        /// come back compact. Null, blank or other text gives null, so callers can fall back with
        /// ??. Only the digit count is checked, not whether the digits form a real calendar date.
        /// </summary>
        internal static string ReadDate(string d)
        {
            return Regex.IsMatch((d ?? "").Replace("-", ""), @"^\d{8}$") ? d.Replace("-", "") : null;
        }

        /// <summary>
        /// The same test and result as ReadDate. The stock item builder uses it for its
        /// applicable-from dates.
        /// </summary>
        internal static string Day(string d)
        {
            return Regex.IsMatch((d ?? "").Replace("-", ""), @"^\d{8}$") ? d.Replace("-", "") : null;
        }

        /// <summary>
        /// Null, empty or "Primary" in any case means the root of the tree. The stock group builder
        /// writes an empty PARENT for it.
        /// </summary>
        internal static bool Primary(string p)
        {
            return string.IsNullOrEmpty(p) || string.Equals(p, "Primary", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Unlike Primary, null and empty give false here. GroupXml calls it only for a parent
        /// already known not to be blank.
        /// </summary>
        internal static bool ExactlyPrimary(string p)
        {
            return string.Equals(p, "Primary", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Grouping key for units in PhysicalStockXml: trimmed and lower-cased, with null treated
        /// as empty. So " Box" and "box" fall in one group.
        /// </summary>
        internal static string UnitKey(string s)
        {
            return (s ?? "").Trim().ToLowerInvariant();
        }

        /// <summary>
        /// Guards an item edit that sends an alternate unit. It returns null, meaning go ahead, for
        /// anything that is not an item alteration carrying AltUnit, and when the live item has no
        /// alternate unit yet. A failed read, or a record read without its unit details, refuses
        /// the edit. Otherwise the unit name, denominator and conversion must all equal the live
        /// ones, or the user is told to change the unit in the books.
        /// </summary>
        public static string ItemAlterProblem(WriteVoucher v, StockItem live, bool liveRead)
        {
            if (!v.IsItem || v.Action != "alter" || string.IsNullOrWhiteSpace(v.AltUnit)) return null;
            // liveRead false means the fetch threw. A non-null item with AltRead false came back
            // without its unit details, so nothing can be compared.
            if (!liveRead || (live != null && !live.AltRead))
                return "Could not read the item from Tally to check its alternate unit. Try again.";
            if (live == null || string.IsNullOrWhiteSpace(live.AltUnit)) return null;
            // Denominators default to 1 on both sides, and the edit's must be positive to count.
            // Example: live 'Box', denominator null, conversion 12, against an edit 'box',
            // denominator 0, conversion 12 counts as the same. An edit with no Conversion never
            // matches.
            var same = string.Equals(live.AltUnit.Trim(), v.AltUnit.Trim(), StringComparison.OrdinalIgnoreCase)
                && Math.Abs((live.Denominator ?? 1) - ((v.Denominator is { } d && d > 0) ? d : 1)) < 1e-9
                && v.Conversion is { } vc2 && Math.Abs((live.Conversion ?? 0) - vc2) < 1e-9;
            return same ? null : "Change the alternate unit in Tally";
        }

        /// <summary>
        /// Months come out in English through the invariant culture, and days are not zero-padded
        /// because of the single 'd'. Text that fails the exact yyyy-MM-dd parse, including null,
        /// is returned unchanged.
        /// </summary>
        private static string OrderDate(string iso)
        {
            // Tally's own display form, DD-MMM-YYYY; anything that is not an ISO date
            // goes through unchanged.
            return DateTime.TryParseExact(iso, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
                ? d.ToString("d-MMM-yyyy", CultureInfo.InvariantCulture) : iso;
        }

        /// <summary>
        /// Order number by priority: the voucher Number, then the Reference, then a generated "CF-"
        /// key. Both given values are trimmed.
        /// </summary>
        public static string OrderNumber(WriteVoucher v)
        {
            if (!string.IsNullOrWhiteSpace(v.Number)) return v.Number.Trim();
            if (!string.IsNullOrWhiteSpace(v.Reference)) return v.Reference.Trim();
            // Generated, deterministic, and derived from the voucher id so a resend
            // can never mint a second number.
            var tail = Regex.Replace(v.Id ?? "", @"[^A-Za-z0-9]", "");
            // Example: Id "ab-12_cd34ef56" strips to "ab12cd34ef56". The first eight characters
            // give "CF-AB12CD34". With no letters or digits in the Id, the compact voucher date is
            // used instead.
            return "CF-" + (tail.Length > 8 ? tail.Substring(0, 8) : tail.Length > 0 ? tail : v.Date.Replace("-", "")).ToUpperInvariant();
        }

        /// <summary>
        /// Returns the fallback for blank text, otherwise the text through CleanName. It is used
        /// for godown and batch names read from a live batch row.
        /// </summary>
        private static string Or(string s, string fallback)
        {
            return string.IsNullOrWhiteSpace(s) ? fallback : TallyClient.CleanName(s);
        }

        /// <summary>
        /// Rebuilds one live sub-list. It takes each whitelisted child of n that has non-blank
        /// text, in the order of the keep array, re-escapes it, and then appends the caller's fresh
        /// tags, such as the edited amount and quantities.
        /// </summary>
        private static string Keep(XNode n, string tag, string[] keep, string fresh)
        {
            return "<" + tag + ">" + string.Concat(keep.Select(k => n.Child(k))
                .Where(c => c != null && c.Text.Trim().Length > 0)
                .Select(c => "<" + c.Name + ">" + E(c.Text) + "</" + c.Name + ">")) + fresh + "</" + tag + ">";
        }

        /// <summary>
        /// Checks an alteration against the voucher as the books now hold it. It returns the
        /// message for the first rule broken, or null to go ahead. The order only decides which
        /// message is shown: gone, no master id, type change, live e-invoice, e-way bill, a total
        /// that drifted since sync, and then shapes VoucherXml cannot rewrite faithfully.
        /// </summary>
        public static string AlterProblem(WriteVoucher v, LiveVoucher live)
        {
            var a = v.Alter;
            // Null means the read by guid and synced date found nothing.
            if (live == null)
                return "Tally no longer has this voucher on " + a.Date + " — it was deleted, or its date was changed in Tally. Let the next sync finish and try again.";
            // The master id is what the alteration's VOUCHER tag addresses, so nothing can be
            // targeted without it.
            if (live.MasterId.Length == 0)
                return "Tally did not give this voucher's Master ID, so it cannot be changed from ZenviVo. Change it in Tally.";
            var sv = live.Shaped;
            // Both the live type and the edit's type must equal the type recorded on the
            // alteration, ignoring case.
            if (!string.Equals(sv.Type, a.VoucherType, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(v.VoucherType, a.VoucherType, StringComparison.OrdinalIgnoreCase))
                return "The voucher type cannot be changed (" + a.VoucherType + "). Change it in Tally.";
            // A cancelled IRN does not block the edit. An e-Way Bill blocks it in every case.
            if (sv.EInvoice != null && sv.EInvoice.Cancelled != true)
                return "This invoice has an e-Invoice (IRN) in Tally. Cancel the IRN in Tally first, or raise a credit / debit note.";
            if (sv.EWayBill != null)
                return "This voucher has an e-Way Bill in Tally. Change it in Tally.";
            // Absolute totals are compared with a tolerance under one paisa. A synced 1000.00
            // against a live 1000.004 passes; against 1000.01 it is refused.
            var total = Math.Abs(Cloud.CashflowApi.Total(sv));
            if (Math.Abs(total - Math.Abs(a.Amount)) > 0.009)
                return string.Format("This voucher was changed in Tally after the last sync (it is now {0:0.00}). Let the sync finish, then edit it again.", total);
            // VoucherXml carries over only the first bank allocation of a line and the first batch
            // row of an item. A line with more than one is refused here rather than shortened.
            if (LiveLines(live).Any(e => e.FindAll("BANKALLOCATIONS.LIST").Count > 1))
                return "A bank line of this voucher has several transactions. Change it in Tally.";
            if (LiveItems(live).Any(e => e.FindAll("BATCHALLOCATIONS.LIST").Count > 1))
                return "An item of this voucher is split across godowns or batches. Change it in Tally.";
            // Only bill rows with a BILLTYPE are counted, so a row without one does not block.
            if (LiveLines(live).Any(e => e.FindAll("BILLALLOCATIONS.LIST").Count(b2 => b2.ChildText("BILLTYPE").Length > 0) > 1))
                return "A line of this voucher is set against several bills. Change it in Tally.";
            // Inventory accounting allocations are checked too. An edit that sets its own cost
            // centre passes this check whatever the live split.
            if (v.CostCentre == null && LiveLines(live).Concat(LiveItems(live).SelectMany(e => e.FindAll("ACCOUNTINGALLOCATIONS.LIST"))).Any(SplitCentres))
                return "A line of this voucher is split across several cost centres. Change it in Tally.";
            // Any non-blank ORDERNO on a live item counts as an order link. An edit that carries
            // no Order is then refused.
            if (v.Order == null && LiveItems(live).Any(e => e.FindAll("ORDERNO").Any(n => TallyClient.CleanName(n.Text).Length > 0)))
                return "This voucher is an order in Tally. Change it from the order, or in Tally.";
            return null;
        }

        /// <summary>
        /// Reads the single category and single centre of a live line. More or fewer headers or
        /// rows, or a blank name, give null, which Allocation treats as nothing to carry over. Only
        /// direct children named CATEGORYALLOCATIONS.LIST are looked at.
        /// </summary>
        private static (string category, string centre)? LiveCentre(XNode line)
        {
            var headers = line.Children.Where(c => c.Name.Equals("CATEGORYALLOCATIONS.LIST", StringComparison.OrdinalIgnoreCase)).ToList();
            if (headers.Count != 1) return null;
            var rows = headers[0].FindAll("COSTCENTREALLOCATIONS.LIST");
            if (rows.Count != 1) return null;
            var cat = TallyClient.CleanName(headers[0].ChildText("CATEGORY"));
            var cc = TallyClient.CleanName(rows[0].ChildText("NAME"));
            return cat.Length > 0 && cc.Length > 0 ? (cat, cc) : ((string, string)?)null;
        }

        /// <summary>
        /// True when a line has more than one category header, or any header with more than one
        /// centre row. A line with no header is not split.
        /// </summary>
        private static bool SplitCentres(XNode line)
        {
            var headers = line.Children.Where(c => c.Name.Equals("CATEGORYALLOCATIONS.LIST", StringComparison.OrdinalIgnoreCase)).ToList();
            return headers.Count > 1 || headers.Any(c => c.FindAll("COSTCENTREALLOCATIONS.LIST").Count > 1);
        }

        /// <summary>
        /// Uses the ALLLEDGERENTRIES form when present, else LEDGERENTRIES. One form is returned,
        /// never both together.
        /// </summary>
        private static List<XNode> LiveLines(LiveVoucher live)
        {
            var e = live.Node.FindAll("ALLLEDGERENTRIES.LIST");
            return e.Count > 0 ? e : live.Node.FindAll("LEDGERENTRIES.LIST");
        }

        /// <summary>
        /// Same choice for items: ALLINVENTORYENTRIES first, INVENTORYENTRIES only when the first
        /// gives nothing.
        /// </summary>
        private static List<XNode> LiveItems(LiveVoucher live)
        {
            var e = live.Node.FindAll("ALLINVENTORYENTRIES.LIST");
            return e.Count > 0 ? e : live.Node.FindAll("INVENTORYENTRIES.LIST");
        }

        /// <summary>
        /// Matches on the cleaned ledger name, ignoring case, and returns the first hit. Two edit
        /// lines of the same ledger both map to the same live line.
        /// </summary>
        private static XNode LiveLine(LiveVoucher live, string ledger)
        {
            return LiveLines(live).FirstOrDefault(e => string.Equals(TallyClient.CleanName(e.ChildText("LEDGERNAME")), ledger, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Unlike LiveLine, each live item is handed out once through the shared used set. With the
        /// same item twice, the first edit line pairs with the first live entry and the second with
        /// the second. A name with no unused live entry gives null.
        /// </summary>
        private static XNode LiveItem(LiveVoucher live, string item, HashSet<XNode> used)
        {
            var hit = LiveItems(live).FirstOrDefault(e => !used.Contains(e) && string.Equals(TallyClient.CleanName(e.ChildText("STOCKITEMNAME")), item, StringComparison.OrdinalIgnoreCase));
            if (hit != null) used.Add(hit);
            return hit;
        }

        /// <summary>
        /// Builds the import for ordinary and order vouchers. Stock journals, notes and physical
        /// counts go to their own builders before any check. For an alteration, live supplies the
        /// master id, the order number and due date, and the bank, batch and cost details the edit
        /// does not carry. The result is the full envelope; nothing is posted here.
        /// </summary>
        public static string VoucherXml(WriteVoucher v, string company, LiveVoucher live = null)
        {
            if (v.Kind == "stock_journal") return StockJournalXml(v, company);
            if (v.Kind == "receipt_note" || v.Kind == "delivery_note") return NoteXml(v, company);
            if (v.Kind == "physical_stock") return PhysicalStockXml(v, company);
            // This check comes after the dispatch to the stock builders, so those kinds never need
            // a live voucher.
            if (v.IsAlter && live == null) throw new ArgumentException("an alteration needs the voucher as Tally has it");
            var date = v.Date.Replace("-", "");
            // Hyphenated and compact dates both pass. Anything that is not eight digits once
            // hyphens are removed throws, and ImportAsync turns that into a failed result.
            if (!Regex.IsMatch(date, @"^\d{8}$")) throw new ArgumentException("bad date " + v.Date);
            var hasItems = v.Items.Count > 0;
            // With items the voucher goes as an invoice, without them as an accounting voucher. An
            // order overrides both below.
            var view = hasItems ? "Invoice Voucher View" : "Accounting Voucher View";
            // allocate marks an order voucher: always in the invoice view, with the order number
            // as REFERENCE and as ORDERNO on each item's batch row.
            var allocate = v.Order != null;
            // The order's NUMBER — never the reference: a reference may carry text,
            // and a reference copied into ORDERNO would make the order unmatchable.
            // On an alteration the order number stays where Tally has it.
            string orderNoIn = null;
            // When the live voucher yields no order number, OrderNumber derives one from the edit.
            if (allocate) orderNoIn = v.IsAlter ? LiveOrderNumber(live) ?? OrderNumber(v) : OrderNumber(v);
            // A reference that differs from the order keeps its text, once, in the
            // narration, so it stays visible without polluting the matchable key.
            var lostRef = allocate && !string.IsNullOrWhiteSpace(v.Reference)
                && !string.Equals(v.Reference.Trim(), orderNoIn, StringComparison.OrdinalIgnoreCase) ? v.Reference.Trim() : null;
            var x = new StringBuilder();
            // An alteration is addressed by MASTER ID and by the date the voucher had when synced
            // (Alter.Date). The edited date goes in DATE below, which is how a date change is
            // sent.
            if (v.IsAlter)
                x.Append("<VOUCHER DATE=\"" + v.Alter.Date.Replace("-", "")
                    + "\" TAGNAME=\"MASTER ID\" TAGVALUE=\"" + E(live.MasterId)
                    + "\" VCHTYPE=\"" + E(v.VoucherType) + "\" ACTION=\"Alter\"" + (allocate ? " OBJVIEW=\"Invoice Voucher View\"" : "") + ">");
            else if (allocate) x.Append("<VOUCHER VCHTYPE=\"" + E(v.VoucherType) + "\" ACTION=\"Create\" OBJVIEW=\"Invoice Voucher View\">");
            else x.Append("<VOUCHER VCHTYPE=\"" + E(v.VoucherType) + "\" ACTION=\"Create\">");
            // DATE and EFFECTIVEDATE always carry the same day.
            x.Append("<DATE>" + date + "</DATE><EFFECTIVEDATE>" + date + "</EFFECTIVEDATE><VOUCHERTYPENAME>" + E(v.VoucherType) + "</VOUCHERTYPENAME>");
            if (allocate)
            {
                // On an alteration the number is the live one, so editing an order cannot renumber
                // it. A blank number writes no tag.
                var okey = v.IsAlter ? live.Shaped.Number : v.Number;
                if (!string.IsNullOrWhiteSpace(okey)) x.Append("<VOUCHERNUMBER>" + E(okey.Trim()) + "</VOUCHERNUMBER>");
                x.Append("<REFERENCE>" + E(orderNoIn) + "</REFERENCE>");
                var narration = (v.Narration ?? "").Trim();
                // Example: narration "Urgent", order number "SO-7", reference "PO 55 by mail"
                // gives "Urgent | Ref: PO 55 by mail". A resend finds the text already present and
                // adds nothing.
                if (lostRef != null && narration.IndexOf("Ref: " + lostRef, StringComparison.OrdinalIgnoreCase) < 0)
                    narration = (narration.Length > 0 ? narration + " | " : "") + "Ref: " + lostRef;
                x.Append("<NARRATION>" + E(narration) + "</NARRATION>");
            }
            else
            {
                // Outside orders, the number, reference and narration are written as given,
                // untrimmed. A null narration still writes an empty tag.
                if (!string.IsNullOrWhiteSpace(v.Number)) x.Append("<VOUCHERNUMBER>" + E(v.Number) + "</VOUCHERNUMBER>");
                if (!string.IsNullOrWhiteSpace(v.Reference)) x.Append("<REFERENCE>" + E(v.Reference) + "</REFERENCE>");
                x.Append("<NARRATION>" + E(v.Narration) + "</NARRATION>");
            }
            // The party name fills both party tags. A blank party writes neither.
            if (!string.IsNullOrWhiteSpace(v.Party))
                x.Append("<PARTYLEDGERNAME>" + E(v.Party) + "</PARTYLEDGERNAME><PARTYNAME>" + E(v.Party) + "</PARTYNAME>");
            if (allocate)
                // VCHENTRYMODE stays invoice-only: an order voucher is always written
                // in the invoice view.
                x.Append("<VCHENTRYMODE>Item Invoice</VCHENTRYMODE><PERSISTEDVIEW>Invoice Voucher View</PERSISTEDVIEW><ISINVOICE>No</ISINVOICE>");
            else x.Append("<PERSISTEDVIEW>" + view + "</PERSISTEDVIEW><ISINVOICE>" + (hasItems ? "Yes" : "No") + "</ISINVOICE>");
            // With items, ledger lines go in LEDGERENTRIES.LIST and items in
            // ALLINVENTORYENTRIES.LIST. Without items, ledger lines use ALLLEDGERENTRIES.LIST.
            var name = hasItems ? "LEDGERENTRIES.LIST" : "ALLLEDGERENTRIES.LIST";
            foreach (var l in v.Lines)
            {
                // The party line is the one whose ledger equals the voucher's party, ignoring case
                // but not surrounding spaces.
                var party = !string.IsNullOrEmpty(v.Party) && string.Equals(l.Ledger, v.Party, StringComparison.OrdinalIgnoreCase);
                // Sign rule: a negative amount is deemed positive. So -500 gives Yes and -500.00,
                // and 500 gives No and 500.00.
                x.Append("<" + name + "><LEDGERNAME>" + E(l.Ledger) + "</LEDGERNAME><ISDEEMEDPOSITIVE>" + (l.Amount < 0 ? "Yes" : "No")
                    + "</ISDEEMEDPOSITIVE><ISPARTYLEDGER>" + (party ? "Yes" : "No") + "</ISPARTYLEDGER><AMOUNT>" + N(l.Amount) + "</AMOUNT>");
                // On an alteration, the live line of the same ledger supplies cost and bank
                // details to carry over.
                var lv = live != null ? LiveLine(live, l.Ledger) : null;
                // A cost line takes the voucher's own centre. Otherwise, on an alteration, a line
                // not marked CostCentre false keeps its single live centre. A line marked false is
                // written with no allocation.
                if (CostLine(v, l, party)) x.Append(Allocation(v.CostCentre, l.Amount, lv));
                else if (lv != null && l.CostCentre != false) x.Append(Allocation(null, l.Amount, lv));
                // The bill type defaults to "New Ref", and the bill amount always equals the line
                // amount.
                if (!string.IsNullOrWhiteSpace(l.BillRef))
                    x.Append("<BILLALLOCATIONS.LIST><NAME>" + E(l.BillRef) + "</NAME><BILLTYPE>" + E(l.BillType ?? "New Ref")
                        + "</BILLTYPE><AMOUNT>" + N(l.Amount) + "</AMOUNT></BILLALLOCATIONS.LIST>");
                // Only the first live bank allocation is used, because AlterProblem refuses lines
                // with more. Its listed fields are copied and its amount is the edited one.
                var banked = lv != null ? lv.FindAll("BANKALLOCATIONS.LIST").FirstOrDefault() : null;
                if (banked != null) x.Append(Keep(banked, "BANKALLOCATIONS.LIST", BankKeep, "<AMOUNT>" + N(l.Amount) + "</AMOUNT>"));
                x.Append("</" + name + ">");
            }
            // Purchases and credit notes are inward: items are written deemed positive with
            // negated amounts, so an item of 1000 becomes -1000.00.
            var purchase = v.Kind == "purchase" || v.Kind == "credit_note";
            // One set per voucher, so LiveItem pairs each edit line with a different live item.
            var used = new HashSet<XNode>();
            foreach (var it in v.Items)
            {
                var amt = purchase ? -it.Amount : it.Amount;
                // The same quantity text fills ACTUALQTY and BILLEDQTY on the entry and on its
                // batch row.
                var (qty, rate) = LineQty(it);
                var li = live != null ? LiveItem(live, it.Item, used) : null;
                x.Append("<ALLINVENTORYENTRIES.LIST><STOCKITEMNAME>" + E(it.Item) + "</STOCKITEMNAME><ISDEEMEDPOSITIVE>" + (purchase ? "Yes" : "No") + "</ISDEEMEDPOSITIVE>");
                x.Append("<RATE>" + rate + "</RATE>");
                // The discount is a percentage with up to four decimals. Zero or negative writes
                // none.
                if (it.DiscountPct > 0) x.Append("<DISCOUNT>" + Q(it.DiscountPct) + "</DISCOUNT>");
                x.Append("<AMOUNT>" + N(amt) + "</AMOUNT><ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY>");
                if (allocate)
                {
                    // An order line carries the order number on its batch allocation.
                    // The due date is the order's own when it has one, else the one
                    // Tally holds, else the voucher date.
                    var ob = li != null ? li.FindAll("BATCHALLOCATIONS.LIST").FirstOrDefault() : null;
                    // A due date in ISO form is reformatted by OrderDate. The live ORDERDUEDATE is
                    // reused as read, with no reformatting. The voucher-date fallback is
                    // reformatted like the first.
                    var due = !string.IsNullOrWhiteSpace(v.Order.DueDate)
                        ? OrderDate(v.Order.DueDate)
                        : LiveDueDate(live) ?? OrderDate(v.Date);
                    // The line's godown wins, then the live batch row's, then MainLocation. The
                    // batch name can only come from the live row, else PrimaryBatch.
                    var godown = !string.IsNullOrWhiteSpace(it.Godown) ? it.Godown.Trim() : Or(ob?.ChildText("GODOWNNAME"), MainLocation);
                    var batch = Or(ob?.ChildText("BATCHNAME"), PrimaryBatch);
                    // The due date goes both in the P attribute and as the tag text.
                    x.Append("<BATCHALLOCATIONS.LIST><GODOWNNAME>" + E(godown) + "</GODOWNNAME><BATCHNAME>" + E(batch)
                        + "</BATCHNAME><ORDERNO>" + E(orderNoIn) + "</ORDERNO><ORDERDUEDATE P=\"" + due + "\">" + due
                        + "</ORDERDUEDATE><AMOUNT>" + N(amt) + "</AMOUNT><ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY></BATCHALLOCATIONS.LIST>");
                }
                else if (!string.IsNullOrWhiteSpace(it.Godown))
                    x.Append(Batch(it.Godown.Trim(), Or(li != null ? li.FindAll("BATCHALLOCATIONS.LIST").FirstOrDefault()?.ChildText("BATCHNAME") : null, PrimaryBatch), amt, qty, true));
                else
                {
                    // With no godown, an alteration rewrites the first live batch row with its
                    // kept fields plus the new amount and quantity. A new voucher writes no batch
                    // row at all.
                    var ob = li != null ? li.FindAll("BATCHALLOCATIONS.LIST").FirstOrDefault() : null;
                    if (ob != null) x.Append(Keep(ob, "BATCHALLOCATIONS.LIST", BatchKeep, "<AMOUNT>" + N(amt) + "</AMOUNT><ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY>"));
                }
                // Every item gets one accounting allocation to its ledger, with the same sign and
                // amount as the item. Its cost centre is the voucher's, else the single centre on
                // the live item's first allocation.
                x.Append("<ACCOUNTINGALLOCATIONS.LIST><LEDGERNAME>" + E(it.Ledger) + "</LEDGERNAME><ISDEEMEDPOSITIVE>" + (purchase ? "Yes" : "No") + "</ISDEEMEDPOSITIVE><AMOUNT>" + N(amt) + "</AMOUNT>" + Allocation(v.CostCentre, amt, li != null ? li.FindAll("ACCOUNTINGALLOCATIONS.LIST").FirstOrDefault() : null) + "</ACCOUNTINGALLOCATIONS.LIST>");
                x.Append("</ALLINVENTORYENTRIES.LIST>");
            }
            x.Append("</VOUCHER>");
            // Voucher import header with the company set as SVCURRENTCOMPANY. This is the same
            // text VoucherEnvelope builds.
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>Vouchers</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{x}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>
        /// CostCentre true always takes the voucher's centre. Otherwise only the party line of a
        /// receipt does, and only when the voucher has a centre and the line is not marked false.
        /// Null on a line means no preference.
        /// </summary>
        private static bool CostLine(WriteVoucher v, WriteLine l, bool party)
        {
            if (l.CostCentre == true) return true;
            return v.Kind == "receipt" && party && v.CostCentre != null && l.CostCentre != false;
        }

        /// <summary>
        /// Writes one category holding one centre row, or nothing. A named cc wins, with its
        /// category defaulting to "Primary Cost Category". Otherwise the live line's single centre
        /// is reused; otherwise nothing. Example: cc "Branch A" with no category and amount -250
        /// gives that default category, ISDEEMEDPOSITIVE Yes and a centre amount of -250.00.
        /// </summary>
        private static string Allocation(CostCentreRef cc, double amount, XNode liveLine)
        {
            string cat, cen;
            if (cc != null && !string.IsNullOrWhiteSpace(cc.Name))
            {
                cat = string.IsNullOrWhiteSpace(cc.Category) ? "Primary Cost Category" : cc.Category.Trim();
                cen = cc.Name.Trim();
            }
            else if (liveLine != null && LiveCentre(liveLine) is var known && known != null)
                (cat, cen) = known.Value;
            else return "";
            // Checked after the source is chosen, so an amount under half a paisa drops even an
            // explicitly set centre.
            if (Math.Abs(amount) < 0.005) return "";
            return "<CATEGORYALLOCATIONS.LIST><CATEGORY>" + E(cat) + "</CATEGORY><ISDEEMEDPOSITIVE>"
                + (amount < 0 ? "Yes" : "No") + "</ISDEEMEDPOSITIVE><COSTCENTREALLOCATIONS.LIST><NAME>"
                + E(cen) + "</NAME><AMOUNT>" + N(amount) + "</AMOUNT></COSTCENTREALLOCATIONS.LIST></CATEGORYALLOCATIONS.LIST>";
        }

        /// <summary>
        /// The voucher-level REFERENCE wins. Otherwise the first non-blank ORDERNO across the live
        /// items is used. Null when neither exists, so VoucherXml falls back to OrderNumber.
        /// </summary>
        public static string LiveOrderNumber(LiveVoucher live)
        {
            var direct = TallyClient.CleanName(live.Node.ChildText("REFERENCE"));
            if (direct.Length > 0) return direct;
            return LiveItems(live).SelectMany(e => e.FindAll("ORDERNO")).Select(n => TallyClient.CleanName(n.Text))
                .FirstOrDefault(x => x.Length > 0);
        }

        /// <summary>
        /// Only the first ORDERDUEDATE on the live items is read, and its P attribute is preferred
        /// over its text. The value is returned after CleanName. A missing node or blank value
        /// gives null.
        /// </summary>
        private static string LiveDueDate(LiveVoucher live)
        {
            if (live == null) return null;
            var n = LiveItems(live).SelectMany(e => e.FindAll("ORDERDUEDATE")).FirstOrDefault();
            var raw = n == null ? "" : TallyClient.CleanName(n.Attr("P").Length > 0 ? n.Attr("P") : n.Text);
            return raw.Length > 0 ? raw : null;
        }

        /// <summary>
        /// Builds a ledger create or alter. Optional fields are sent only when set, so an
        /// alteration changes only what the request carries. ImportAsync has already run MergeLive,
        /// so an edit touching the address or GST block sends that block whole. Opening balance and
        /// the default bill-wise switch apply to creation only.
        /// </summary>
        public static string LedgerXml(WriteVoucher l, string company, string booksFrom = null)
        {
            // The books' start date in either date form, else a fixed fallback. It becomes the
            // applicable-from date of the mailing and GST blocks when the ledger gives none.
            var defaultFrom = Regex.IsMatch((booksFrom ?? "").Replace("-", ""), @"^\d{8}$") ? booksFrom.Replace("-", "") : "20170701";
            // The mailing and GST details apply from their own dates when the ledger
            // has them, else from the start of the books.
            var mailFrom = ReadDate(l.MailingFrom) ?? defaultFrom;
            var gstFrom = ReadDate(l.GstFrom) ?? defaultFrom;
            // A blank name throws, and ImportAsync turns that into a failed result carrying this
            // text.
            if (string.IsNullOrWhiteSpace(l.Name)) throw new ArgumentException("ledger without a name");
            var alter = l.Action == "alter";
            var x = new StringBuilder();
            x.Append("<LEDGER NAME=\"" + E(l.Name) + "\" ACTION=\"" + (alter ? "Alter" : "Create") + "\"><NAME>" + E(l.Name) + "</NAME>");
            if (!string.IsNullOrWhiteSpace(l.Parent)) x.Append("<PARENT>" + E(l.Parent) + "</PARENT>");
            // Null leaves the setting as it is; true or false writes Yes or No.
            if (l.CostCentresOn is { } ccOn) x.Append("<ISCOSTCENTRESON>" + (ccOn ? "Yes" : "No") + "</ISCOSTCENTRESON>");
            // An explicit BillWise wins. Otherwise a new ledger whose parent contains "sundry
            // debtors" or "sundry creditors", in any case, gets bill-wise on.
            if (l.BillWise is { } bw) x.Append("<ISBILLWISEON>" + (bw ? "Yes" : "No") + "</ISBILLWISEON>");
            else if (!alter && Regex.IsMatch(l.Parent ?? "", "sundry (debtors|creditors)", RegexOptions.IgnoreCase))
                x.Append("<ISBILLWISEON>Yes</ISBILLWISEON>");
            // Creation only, and only when nonzero, so an edit never sends an opening balance.
            if (!alter && l.OpeningBalance is { } ob && ob != 0) x.Append("<OPENINGBALANCE>" + N(ob) + "</OPENINGBALANCE>");
            if (!string.IsNullOrWhiteSpace(l.TaxType)) x.Append("<TAXTYPE>" + E(l.TaxType.Trim()) + "</TAXTYPE>");
            if (!string.IsNullOrWhiteSpace(l.GstDutyHead)) x.Append("<GSTDUTYHEAD>" + E(l.GstDutyHead.Trim()) + "</GSTDUTYHEAD>");
            if (!string.IsNullOrWhiteSpace(l.Gstin)) x.Append("<PARTYGSTIN>" + E(l.Gstin) + "</PARTYGSTIN>");
            if (!string.IsNullOrWhiteSpace(l.GstRegistrationType)) x.Append("<GSTREGISTRATIONTYPE>" + E(l.GstRegistrationType) + "</GSTREGISTRATIONTYPE>");
            // Blank address lines are skipped. The same filtered list is repeated inside the
            // mailing block below.
            if (l.Address != null && l.Address.Count > 0)
                x.Append("<ADDRESS.LIST TYPE=\"String\">" + string.Concat(l.Address.Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => "<ADDRESS>" + E(a) + "</ADDRESS>")) + "</ADDRESS.LIST>");
            if (!string.IsNullOrWhiteSpace(l.State)) x.Append("<LEDSTATENAME>" + E(l.State) + "</LEDSTATENAME>");
            // A new ledger always names the country; an alteration names it only when it sets a
            // state.
            if (!alter || !string.IsNullOrWhiteSpace(l.State)) x.Append("<COUNTRYNAME>India</COUNTRYNAME>");
            if (!string.IsNullOrWhiteSpace(l.Pincode)) x.Append("<PINCODE>" + E(l.Pincode) + "</PINCODE>");
            // The one phone number fills both the phone and the mobile tag.
            if (!string.IsNullOrWhiteSpace(l.Phone))
                x.Append("<LEDGERPHONE>" + E(l.Phone) + "</LEDGERPHONE><LEDGERMOBILE>" + E(l.Phone) + "</LEDGERMOBILE>");
            // The PAN is only upper-cased; its format is not checked.
            if (!string.IsNullOrWhiteSpace(l.Pan)) x.Append("<INCOMETAXNUMBER>" + E(l.Pan.ToUpperInvariant()) + "</INCOMETAXNUMBER>");
            if (!string.IsNullOrWhiteSpace(l.Email)) x.Append("<EMAIL>" + E(l.Email) + "</EMAIL>");
            if (!string.IsNullOrWhiteSpace(l.Contact)) x.Append("<LEDGERCONTACT>" + E(l.Contact) + "</LEDGERCONTACT>");
            // Credit days become text such as "30 Days". Zero, negative or null writes nothing.
            if (l.CreditDays is { } days && days > 0) x.Append($"<BILLCREDITPERIOD>{days} Days</BILLCREDITPERIOD>");
            // The mailing block is written on creation, and on an alteration only when the edit
            // has address lines, a state or a pincode. The mailing name falls back to the ledger
            // name.
            if ((l.Address != null && l.Address.Count > 0) || !string.IsNullOrWhiteSpace(l.State) || !string.IsNullOrWhiteSpace(l.Pincode) || !alter)
            {
                x.Append("<LEDMAILINGDETAILS.LIST><APPLICABLEFROM>" + mailFrom + "</APPLICABLEFROM><MAILINGNAME>" + E(string.IsNullOrWhiteSpace(l.MailingName) ? l.Name : l.MailingName) + "</MAILINGNAME>");
                if (l.Address != null && l.Address.Count > 0) x.Append("<ADDRESS.LIST TYPE=\"String\">" + string.Concat(l.Address.Where(a => !string.IsNullOrWhiteSpace(a)).Select(a => "<ADDRESS>" + E(a) + "</ADDRESS>")) + "</ADDRESS.LIST>");
                if (!string.IsNullOrWhiteSpace(l.State)) x.Append("<STATE>" + E(l.State) + "</STATE>");
                x.Append("<COUNTRY>India</COUNTRY>");
                if (!string.IsNullOrWhiteSpace(l.Pincode)) x.Append("<PINCODE>" + E(l.Pincode) + "</PINCODE>");
                x.Append("</LEDMAILINGDETAILS.LIST>");
            }
            // Written only with a GSTIN or a registration type. The type defaults to "Regular"
            // with a GSTIN and "Unregistered" without, and the state doubles as the place of
            // supply.
            if (!string.IsNullOrWhiteSpace(l.Gstin) || !string.IsNullOrWhiteSpace(l.GstRegistrationType))
            {
                x.Append("<LEDGSTREGDETAILS.LIST><APPLICABLEFROM>" + gstFrom + "</APPLICABLEFROM><GSTREGISTRATIONTYPE>"
                    + E(l.GstRegistrationType ?? (string.IsNullOrWhiteSpace(l.Gstin) ? "Unregistered" : "Regular")) + "</GSTREGISTRATIONTYPE>");
                if (!string.IsNullOrWhiteSpace(l.State)) x.Append("<PLACEOFSUPPLY>" + E(l.State) + "</PLACEOFSUPPLY>");
                if (!string.IsNullOrWhiteSpace(l.Gstin)) x.Append("<GSTIN>" + E(l.Gstin) + "</GSTIN>");
                x.Append("</LEDGSTREGDETAILS.LIST>");
            }
            if (!string.IsNullOrWhiteSpace(l.BankName)) x.Append("<BANKNAME>" + E(l.BankName) + "</BANKNAME>");
            if (!string.IsNullOrWhiteSpace(l.Ifsc)) x.Append("<IFSCODE>" + E(l.Ifsc) + "</IFSCODE>");
            if (!string.IsNullOrWhiteSpace(l.AccountNumber)) x.Append("<ACCOUNTNUMBER>" + E(l.AccountNumber) + "</ACCOUNTNUMBER>");
            x.Append("</LEDGER>");
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>All Masters</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{x}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>
        /// A ledger edit that touches the address or GST block sends that block whole,
        /// so the parts the edit leaves out are filled from what Tally itself returned.
        /// A failed read never blocks the edit: without it there is exactly what
        /// there was before.
        /// </summary>
        public static void MergeLive(WriteVoucher l, Ledger live)
        {
            if (l.Action != "alter" || live == null) return;
            // An edit touching none of the address or GST fields is left alone, so a plain parent
            // or bill-wise change sends no block.
            if ((l.Address == null || l.Address.Count == 0) && !HasBlock(l.State) && !HasBlock(l.Pincode)
                && !HasBlock(l.Gstin) && !HasBlock(l.GstRegistrationType)) return;
            // Address lines go into a new list, so the request does not share the live ledger's
            // list.
            if ((l.Address == null || l.Address.Count == 0) && live.AddressLines.Count > 0)
                l.Address = new List<string>(live.AddressLines);
            // Blank fields take the live values, which may themselves be blank.
            if (!HasBlock(l.State)) l.State = live.State;
            if (!HasBlock(l.Pincode)) l.Pincode = live.Pincode;
            if (!HasBlock(l.Gstin)) l.Gstin = live.Gstin;
            if (!HasBlock(l.GstRegistrationType)) l.GstRegistrationType = live.GstRegistrationType;
            // These three are filled only when null, so an empty string set by the caller is kept
            // as sent.
            if (l.MailingName == null) l.MailingName = live.MailingName;
            if (l.MailingFrom == null) l.MailingFrom = live.MailingFrom;
            if (l.GstFrom == null) l.GstFrom = live.GstFrom;
        }

        /// <summary>
        /// Fills a stock item edit from the live item. The unit is filled when the edit sends none;
        /// the HSN and GST side only when the edit sets an HSN or a rate. A creation or a null live
        /// item is left untouched.
        /// </summary>
        public static void MergeLiveItem(WriteVoucher l, StockItem live)
        {
            if (l.Action != "alter" || live == null) return;
            // Deliberately NOT the item's aliases / MRP / standard rate / closing
            // balance: an edit sends what the edit sets, nothing more.
            if (l.Unit == null) l.Unit = live.Unit;
            // The HSN side is filled only when the record already carries it, so a
            // pure unit change does not drag an HSN block into the message.
            if (string.IsNullOrWhiteSpace(l.Hsn) && l.GstRate == null) return;
            // Example: an edit setting only GstRate 18 takes the live HSN and both applicable-from
            // dates, so the HSN and GST blocks go out whole.
            if (string.IsNullOrWhiteSpace(l.Hsn)) l.Hsn = live.Hsn;
            if (l.GstRate == null) l.GstRate = live.GstRate;
            if (l.HsnFrom == null) l.HsnFrom = live.HsnFrom;
            if (l.ItemGstFrom == null) l.ItemGstFrom = live.GstFrom;
        }

        /// <summary>
        /// Builds a stock item create or alter. Aliases, parent, category, alternate unit,
        /// description, GST, standard rate and MRP are written only when set. Base unit and opening
        /// stock are written only on creation. Every dated block falls back to the books' start
        /// date d.
        /// </summary>
        public static string StockItemXml(WriteVoucher l, string company, string booksFrom = null)
        {
            if (string.IsNullOrWhiteSpace(l.Name)) throw new ArgumentException("item without a name");
            var d = Day(booksFrom) ?? "20170701";
            var alter = l.Action == "alter";
            var unit = (l.Unit ?? "").Trim();
            var u = unit.Length > 0 ? "/" + E(unit) : "";
            var x = new StringBuilder();
            x.Append("<STOCKITEM NAME=\"" + E(l.Name) + "\" ACTION=\"" + (alter ? "Alter" : "Create") + "\"><NAME>" + E(l.Name) + "</NAME>");
            // Aliases are sent as one name list headed by the item's own name, so the primary name
            // is always first. Blank aliases are dropped.
            if (l.Aliases != null && l.Aliases.Count > 0)
                x.Append("<LANGUAGENAME.LIST><NAME.LIST TYPE=\"String\">"
                    + string.Concat(new[] { l.Name }.Concat(l.Aliases.Where(a => !string.IsNullOrWhiteSpace(a))).Select(a => "<NAME>" + E(a.Trim()) + "</NAME>"))
                    + "</NAME.LIST></LANGUAGENAME.LIST>");
            // One rate row per duty head, always valued on value.
            string Rate(string head, double r) =>
                "<RATEDETAILS.LIST><GSTRATEDUTYHEAD>" + head + "</GSTRATEDUTYHEAD><GSTRATEVALUATIONTYPE>Based on Value</GSTRATEVALUATIONTYPE><GSTRATE>" + Q(r) + "</GSTRATE></RATEDETAILS.LIST>";
            // "Primary", trimmed and in any case, writes an empty PARENT. Any other parent is
            // written as given.
            if (!string.IsNullOrWhiteSpace(l.Parent))
                x.Append(string.Equals(l.Parent.Trim(), "Primary", StringComparison.OrdinalIgnoreCase) ? "<PARENT></PARENT>" : "<PARENT>" + E(l.Parent) + "</PARENT>");
            if (!string.IsNullOrWhiteSpace(l.Category)) x.Append("<CATEGORY>" + E(l.Category) + "</CATEGORY>");
            // Base units are set only when creating, never on an alteration.
            if (!alter && unit.Length > 0) x.Append("<BASEUNITS>" + E(unit) + "</BASEUNITS>");
            var altUnit = (l.AltUnit ?? "").Trim();
            // Alternate units are written only when named, different from the base unit ignoring
            // case, and with a positive conversion. The denominator defaults to 1 when absent or
            // not positive. Both values carry a leading space.
            if (altUnit.Length > 0 && l.Conversion is { } cv && cv > 0 && !string.Equals(altUnit, unit, StringComparison.OrdinalIgnoreCase))
                x.Append("<ADDITIONALUNITS>" + E(altUnit) + "</ADDITIONALUNITS><DENOMINATOR> " + Q(cv)
                    + "</DENOMINATOR><CONVERSION> " + Q((l.Denominator is { } dd && dd > 0) ? dd : 1) + "</CONVERSION>");
            if (!string.IsNullOrWhiteSpace(l.Description)) x.Append("<DESCRIPTION>" + E(l.Description) + "</DESCRIPTION>");
            // The GST section is sent when either the HSN or the rate is set. Each sub-block
            // appears only for its own field.
            if (!string.IsNullOrWhiteSpace(l.Hsn) || l.GstRate != null)
            {
                x.Append("<GSTAPPLICABLE>&#4; Applicable</GSTAPPLICABLE><GSTTYPEOFSUPPLY>Goods</GSTTYPEOFSUPPLY>");
                if (!string.IsNullOrWhiteSpace(l.Hsn))
                    x.Append("<HSNDETAILS.LIST><APPLICABLEFROM>" + (Day(l.HsnFrom) ?? d) + "</APPLICABLEFROM><HSNCODE>" + E(l.Hsn.Trim()) + "</HSNCODE><SRCOFHSNDETAILS>Specify Details Here</SRCOFHSNDETAILS></HSNDETAILS.LIST>");
                // Example: rate 18 writes Taxable with CGST 9, SGST/UTGST 9, IGST 18 and Cess 0.
                // Rate 0 writes Exempt with every head at 0.
                if (l.GstRate is { } rate)
                    x.Append("<GSTDETAILS.LIST><APPLICABLEFROM>" + (Day(l.ItemGstFrom) ?? d) + "</APPLICABLEFROM><TAXABILITY>" + (rate > 0 ? "Taxable" : "Exempt") + "</TAXABILITY><SRCOFGSTDETAILS>Specify Details Here</SRCOFGSTDETAILS><STATEWISEDETAILS.LIST><STATENAME>&#4; Any</STATENAME>"
                        + Rate("CGST", rate / 2) + Rate("SGST/UTGST", rate / 2) + Rate("IGST", rate)
                        + Rate("Cess", 0) + "</STATEWISEDETAILS.LIST></GSTDETAILS.LIST>");
            }
            // Standard rate and MRP are dated from the books' start and carry the base-unit
            // suffix; 250 in Nos gives "250.00/Nos". A blank unit gives no suffix.
            if (l.StandardRate is { } sr && sr > 0) x.Append("<STANDARDPRICELIST.LIST><DATE>" + d + "</DATE><RATE>" + N(sr) + u + "</RATE></STANDARDPRICELIST.LIST>");
            if (l.Mrp is { } mrp && mrp > 0) x.Append("<MRPDETAILS.LIST><FROMDATE>" + d + "</FROMDATE><MRPRATEDETAILS.LIST><STATENAME>&#4; Any</STATENAME><MRPRATE>" + N(mrp) + u + "</MRPRATE></MRPRATEDETAILS.LIST></MRPDETAILS.LIST>");
            // Creation only, with a nonzero quantity. Rate and value are written only for a
            // positive rate. Example: 10 Nos at 25 gives " 10 Nos", "25.00/Nos" and a value of
            // -250.00.
            if (!alter && l.OpeningQty is { } oq && oq != 0)
            {
                var orate = l.OpeningRate ?? 0;
                x.Append("<OPENINGBALANCE> " + Q(oq) + " " + E(unit) + "</OPENINGBALANCE>" + (orate > 0 ? "<OPENINGRATE>" + N(orate) + u + "</OPENINGRATE><OPENINGVALUE>" + N(-oq * orate) + "</OPENINGVALUE>" : ""));
            }
            x.Append("</STOCKITEM>");
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>All Masters</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{x}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>
        /// Creates or alters a stock group. On alteration a rename goes as a NAME.LIST under the
        /// old NAME attribute; otherwise the name is repeated as NAME. A new group always gets a
        /// parent, empty for Primary, and ISADDABLE Yes. An alteration sends a parent only when one
        /// is given, and an empty string there also means Primary.
        /// </summary>
        public static string StockGroupXml(WriteVoucher g, string company)
        {
            var name = (g.Name ?? "").Trim();
            if (name.Length == 0) throw new ArgumentException("stock group without a name");
            var alter = g.Action == "alter";
            var renameTo = (g.NewName ?? "").Trim();
            var parent = g.Parent?.Trim();
            var x = new StringBuilder();
            x.Append("<STOCKGROUP NAME=\"" + E(name) + "\" ACTION=\"" + (alter ? "Alter" : "Create") + "\">");
            // The rename comparison is case-sensitive, so a change of case alone counts as a
            // rename.
            if (alter && renameTo.Length > 0 && renameTo != name)
                x.Append("<NAME.LIST TYPE=\"String\"><NAME>" + E(renameTo) + "</NAME></NAME.LIST>");
            else x.Append("<NAME>" + E(name) + "</NAME>");
            if (!alter) x.Append(Primary(parent) ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>");
            else if (parent != null) x.Append(Primary(parent) ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>");
            if (!alter) x.Append("<ISADDABLE>Yes</ISADDABLE>");
            x.Append("</STOCKGROUP>");
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>All Masters</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{x}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>
        /// Action is not read, so every call sends ACTION Create. A blank or "Primary" parent
        /// writes an empty PARENT.
        /// </summary>
        public static string StockCategoryXml(WriteVoucher c, string company)
        {
            var name = (c.Name ?? "").Trim();
            if (name.Length == 0) throw new ArgumentException("stock category without a name");
            var parent = c.Parent?.Trim();
            var primary = string.IsNullOrEmpty(parent) || string.Equals(parent, "Primary", StringComparison.OrdinalIgnoreCase);
            var x = new StringBuilder();
            x.Append("<STOCKCATEGORY NAME=\"" + E(name) + "\" ACTION=\"Create\"><NAME>" + E(name) + "</NAME>"
                + (primary ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>") + "</STOCKCATEGORY>");
            return Masters(x, company);
        }

        /// <summary>
        /// An alteration must carry a different new name and is sent as a rename alone. Creation
        /// turns on allocation for both revenue and non-revenue items.
        /// </summary>
        public static string CostCategoryXml(WriteVoucher c, string company)
        {
            var name = (c.Name ?? "").Trim();
            if (name.Length == 0) throw new ArgumentException("cost category without a name");
            var x = new StringBuilder();
            if (c.Action == "alter")
            {
                // Editing a category is a rename only; no parent is sent.
                var renameTo = (c.NewName ?? "").Trim();
                // A missing new name, or one equal to the old name with case included, throws. The
                // message reaches the user as the failure text.
                if (renameTo.Length == 0 || renameTo == name) throw new ArgumentException("cost category rename without a new name");
                x.Append("<COSTCATEGORY NAME=\"" + E(name) + "\" ACTION=\"Alter\"><NAME.LIST TYPE=\"String\"><NAME>" + E(renameTo) + "</NAME></NAME.LIST></COSTCATEGORY>");
                return Masters(x, company);
            }
            x.Append("<COSTCATEGORY NAME=\"" + E(name) + "\" ACTION=\"Create\"><NAME>" + E(name) + "</NAME>"
                + "<ALLOCATEREVENUE>Yes</ALLOCATEREVENUE><ALLOCATENONREVENUE>Yes</ALLOCATENONREVENUE></COSTCATEGORY>");
            return Masters(x, company);
        }

        /// <summary>
        /// Creates or alters a cost centre, where a blank or "Primary" parent means the root. On
        /// alteration, a null Parent keeps the current parent, while an empty string moves the
        /// centre to the root.
        /// </summary>
        public static string CostCentreXml(WriteVoucher c, string company)
        {
            var name = (c.Name ?? "").Trim();
            if (name.Length == 0) throw new ArgumentException("cost centre without a name");
            var parent = c.Parent?.Trim();
            var category = c.Category?.Trim();
            var primary = string.IsNullOrEmpty(parent) || string.Equals(parent, "Primary", StringComparison.OrdinalIgnoreCase);
            var x = new StringBuilder();
            if (c.Action == "alter")
            {
                // Editing sends ONLY what is set: a rename, a re-parent and a
                // category change each appear only when given.
                var renameTo = (c.NewName ?? "").Trim();
                var rename = renameTo.Length > 0 && renameTo != name;
                // Example: an alteration with no new name, a null Parent and no category has
                // nothing to send, so it throws.
                if (!rename && parent == null && string.IsNullOrEmpty(category))
                    throw new ArgumentException("cost centre change with nothing to change");
                // Both self-parent checks ignore case. The first compares the new name with the
                // parent, the second the current name with a parent that is not the root.
                if (rename && string.Equals(renameTo, parent, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("a cost centre cannot be its own parent");
                if (!primary && string.Equals(name, parent, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("a cost centre cannot be its own parent");
                x.Append("<COSTCENTRE NAME=\"" + E(name) + "\" ACTION=\"Alter\">");
                x.Append(rename ? "<NAME.LIST TYPE=\"String\"><NAME>" + E(renameTo) + "</NAME></NAME.LIST>" : "<NAME>" + E(name) + "</NAME>");
                if (parent != null)
                    x.Append(primary ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>");
                if (!string.IsNullOrEmpty(category)) x.Append("<CATEGORY>" + E(category) + "</CATEGORY>");
                x.Append("</COSTCENTRE>");
                return Masters(x, company);
            }
            // A new centre names its category when one is given.
            x.Append("<COSTCENTRE NAME=\"" + E(name) + "\" ACTION=\"Create\"><NAME>" + E(name) + "</NAME>"
                + (primary ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>"));
            if (!string.IsNullOrEmpty(category)) x.Append("<CATEGORY>" + E(category) + "</CATEGORY>");
            x.Append("</COSTCENTRE>");
            return Masters(x, company);
        }

        /// <summary>One voucher-import envelope around an inner message.</summary>
        private static string VoucherEnvelope(StringBuilder sb, string company)
        {
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>Vouchers</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{sb}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>One masters-import envelope around an inner message.</summary>
        private static string Masters(StringBuilder sb, string company)
        {
            return "<ENVELOPE><HEADER><VERSION>1</VERSION><TALLYREQUEST>Import</TALLYREQUEST><TYPE>Data</TYPE><ID>All Masters</ID></HEADER><BODY><DESC><STATICVARIABLES><SVCURRENTCOMPANY>"
                + E(company) + "</SVCURRENTCOMPANY></STATICVARIABLES></DESC>" +
                $"<DATA><TALLYMESSAGE xmlns:UDF=\"TallyUDF\">{sb}</TALLYMESSAGE></DATA></BODY></ENVELOPE>";
        }

        /// <summary>
        /// Create or alter a ledger group. A new group needs a parent; an alteration
        /// sends a parent only when one is given, and a rename goes in NAME.LIST.
        /// </summary>
        public static string GroupXml(WriteVoucher g, string company)
        {
            var name = (g.Name ?? "").Trim();
            if (name.Length == 0) throw new ArgumentException("group without a name");
            var alter = g.Action == "alter";
            var renameTo = (g.NewName ?? "").Trim();
            var parent = g.Parent?.Trim();
            // "Primary" is accepted as a parent and becomes an empty PARENT below. Only a null or
            // blank parent throws on creation.
            if (!alter && string.IsNullOrEmpty(parent))
                throw new ArgumentException("a new group needs a parent (e.g. Sundry Debtors)");
            var x = new StringBuilder();
            x.Append("<GROUP NAME=\"" + E(name) + "\" ACTION=\"" + (alter ? "Alter" : "Create") + "\">");
            if (alter && renameTo.Length > 0 && renameTo != name)
                x.Append("<NAME.LIST TYPE=\"String\"><NAME>" + E(renameTo) + "</NAME></NAME.LIST>");
            else x.Append("<NAME>" + E(name) + "</NAME>");
            // For an alteration, a blank parent sends no PARENT, so the group stays where it is.
            if (!string.IsNullOrEmpty(parent))
                x.Append(ExactlyPrimary(parent) ? "<PARENT></PARENT>" : "<PARENT>" + E(parent) + "</PARENT>");
            x.Append("</GROUP>");
            return Masters(x, company);
        }

        /// <summary>
        /// Create a unit of measure, either kind:
        ///
        /// simple    — NAME, ISSIMPLEUNIT = Yes, optionally ORIGINALNAME and GSTREPUOM,
        ///             and DECIMALPLACES.
        /// compound  — NAME, ISSIMPLEUNIT = No, BASEUNITS, ADDITIONALUNITS,
        ///             CONVERSION with a LEADING SPACE.
        /// </summary>
        public static string UnitXml(WriteVoucher u, string company)
        {
            var x = new StringBuilder();
            if (u.IsCompoundUnit)
            {
                // The compound unit's name comes from WriteVoucher.UnitName. BaseUnits,
                // AdditionalUnits and Conversion are read directly in this branch.
                var symbol = WriteVoucher.UnitName(u);
                x.Append("<UNIT NAME=\"" + E(symbol) + "\" ACTION=\"Create\"><NAME>" + E(symbol) + "</NAME>"
                    + "<ISSIMPLEUNIT>No</ISSIMPLEUNIT>"
                    + "<BASEUNITS>" + E(u.BaseUnits.Trim()) + "</BASEUNITS>"
                    + "<ADDITIONALUNITS>" + E(u.AdditionalUnits.Trim()) + "</ADDITIONALUNITS>"
                    + "<CONVERSION> " + Q(u.Conversion!.Value) + "</CONVERSION>"
                    + "</UNIT>");
            }
            else
            {
                var name = (u.Name ?? "").Trim();
                if (name.Length == 0) throw new ArgumentException("unit without a symbol");
                // A simple unit carries nothing of the compound side.
                if (!string.IsNullOrWhiteSpace(u.BaseUnits) || !string.IsNullOrWhiteSpace(u.AdditionalUnits) || u.Conversion != null)
                    throw new ArgumentException("a compound unit needs baseUnits, additionalUnits and a conversion above 0");
                // Decimal places are clamped to 0 through 4, with null meaning 0. So 6 becomes 4
                // and -1 becomes 0.
                var dp = Math.Max(0, Math.Min(4, u.Decimals ?? 0));
                x.Append("<UNIT NAME=\"" + E(name) + "\" ACTION=\"Create\"><NAME>" + E(name) + "</NAME>"
                    + "<ISSIMPLEUNIT>Yes</ISSIMPLEUNIT>");
                // The long form, when one is set: "Centimeter" / "Kilogram".
                if (!string.IsNullOrWhiteSpace(u.FormalName)) x.Append("<ORIGINALNAME>" + E(u.FormalName.Trim()) + "</ORIGINALNAME>");
                // The UQC is what a GSTR-1 HSN row carries instead of the symbol.
                if (!string.IsNullOrWhiteSpace(u.Uqc)) x.Append("<GSTREPUOM>" + E(u.Uqc.Trim()) + "</GSTREPUOM>");
                x.Append("<DECIMALPLACES> " + dp + "</DECIMALPLACES></UNIT>");
            }
            return Masters(x, company);
        }

        /// <summary>Parse the importer's answer: success is <c>CREATED</c>/<c>ALTERED</c>
        /// counting anything while <c>ERRORS</c> and <c>EXCEPTIONS</c> are both zero.
        /// On failure the message is the distinct <c>&lt;LINEERROR&gt;</c>s joined, or a
        /// summary when Tally gave none.</summary>
        public static ImportResult ParseResponse(string xml)
        {
            int Count(string tag)
            {
                // Only the first occurrence of each tag is read. A missing tag, or one without a
                // plain number, counts as 0.
                var m = Regex.Match(xml, "<" + tag + @">\s*(\d+)\s*</" + tag + ">");
                return m.Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            }
            var done = Count("CREATED") + Count("ALTERED");
            var failed = Count("ERRORS") + Count("EXCEPTIONS");
            // Line errors are decoded, trimmed, stripped of blanks and deduplicated before they
            // are joined.
            var errors = Regex.Matches(xml, @"<LINEERROR>([\s\S]*?)</LINEERROR>").Cast<Match>()
                .Select(m => TallyXml.Decode(m.Groups[1].Value).Trim())
                .Where(s => s.Length > 0).Distinct().ToList();
            var lastId = Regex.Match(xml, @"<LASTVCHID>\s*(\d+)\s*</LASTVCHID>");
            // Example: CREATED 1 with ERRORS 0 succeeds, while CREATED 1 with ERRORS 1 fails. A
            // LASTVCHID that is absent or 0 gives no id.
            if (done > 0 && failed == 0)
                return new ImportResult(true, null, lastId.Success && lastId.Groups[1].Value != "0" ? lastId.Groups[1].Value : null);
            // For the no-reason message the reply is flattened to text, with tags removed and
            // whitespace collapsed, then cut to 300 characters plus an ellipsis.
            var answered = Regex.Replace(Regex.Replace(xml, "<[^>]+>", " "), @"\s+", " ").Trim();
            if (answered.Length > 300) answered = answered.Substring(0, 300) + "…";
            // Message precedence: line errors joined with " · ", else the error count, else the
            // flattened reply.
            var message = errors.Count > 0 ? string.Join(" · ", errors)
                : failed > 0 ? $"Tally reported {failed} error(s) and created nothing."
                : "Tally did not create the voucher and gave no reason. Is the company open, and is the date inside its books? (Tally answered: " + (answered.Length > 0 ? answered : "nothing") + ")";
            return new ImportResult(false, message, null);
        }

        /// <summary>
        /// Build the message for a voucher or master, check an alteration against what
        /// Tally holds, post it and parse Tally's answer.
        /// </summary>
        public static async Task<ImportResult> ImportAsync(WriteVoucher v, string company, TallyOptions o, CancellationToken ct = default, string booksFrom = null)
        {
            // A ledger edit fills the fields it does not send from what Tally holds.
            // The read fails soft, so a connection that cannot reread still sends
            // exactly what it sent before.
            if (v.IsLedger && v.Action == "alter")
            {
                try
                {
                    // The whole ledger list is read and matched on the trimmed name, ignoring
                    // case. A miss passes null, and MergeLive then does nothing. Any failure other
                    // than cancellation is swallowed.
                    var current = await TallyClient.ReadLedgersAsync(company, o, null, null, ct);
                    MergeLive(v, current.FirstOrDefault(x => string.Equals(x.Name.Trim(), (v.Name ?? "").Trim(), StringComparison.OrdinalIgnoreCase)));
                }
                catch (Exception e) when (!(e is OperationCanceledException)) { }
            }
            // Stock journal kinds cannot be altered. This is checked after the ledger read and
            // before any voucher read.
            if (v.IsStockVoucher && v.Action == "alter")
                return new ImportResult(false, "A " + v.VoucherType + " cannot be changed from ZenviVo yet. Change it in Tally.");
            LiveVoucher live = null;
            if (v.IsAlter)
            {
                // The voucher is looked up by its guid and its synced date. A miss leaves live
                // null, which AlterProblem reports as deleted or moved.
                var found = await TallyClient.ReadVoucherAsync(company, v.Alter.Guid, v.Alter.Date, o, ct);
                live = found.HasValue ? new LiveVoucher(found.Value.Item1, found.Value.Item2, found.Value.Item3) : null;
                var problem = AlterProblem(v, live);
                if (problem != null) return new ImportResult(false, problem);
            }
            // An item edit is guarded the same way: the merge fills what the edit
            // does not send from what Tally holds; the alt-unit guard keeps its own pass.
            if (v.IsItem && v.Action == "alter")
            {
                StockItem liveItem = null;
                // read stays false unless the list came back, so ItemAlterProblem can tell an
                // unreadable item from one that does not exist.
                var read = false;
                try
                {
                    var current = await TallyClient.ReadStockItemsAsync(company, o, ct);
                    liveItem = current.FirstOrDefault(x => string.Equals(x.Name.Trim(), (v.Name ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                    read = true;
                    MergeLiveItem(v, liveItem);
                }
                catch (Exception e) when (!(e is OperationCanceledException)) { }
                // A missing or unread item must not reach its unit change as though it
                // were a simple edit.
                var blocked = ItemAlterProblem(v, liveItem, read);
                if (blocked != null) return new ImportResult(false, blocked);
                // When Tally already holds an alternate unit for the item, the edit
                // goes without one.
                if (!string.IsNullOrWhiteSpace(liveItem?.AltUnit))
                {
                    // Reached only after the guard has passed. Clearing these keeps the live
                    // alternate unit out of the message, because StockItemXml then writes no
                    // ADDITIONALUNITS block.
                    v.AltUnit = null; v.Denominator = null; v.Conversion = null;
                }
            }
            string xml;
            // The builder is chosen by kind, tested in this order, and a request that matches no
            // master kind goes to VoucherXml. Builder ArgumentExceptions become failed results
            // with their message; other exceptions propagate.
            try { xml = v.IsCostCategory ? CostCategoryXml(v, company) : v.IsCostCentre ? CostCentreXml(v, company) : v.IsUnit ? UnitXml(v, company) : v.IsGroup ? GroupXml(v, company) : v.IsStockGroup ? StockGroupXml(v, company) : v.IsStockCategory ? StockCategoryXml(v, company) : v.IsItem ? StockItemXml(v, company, booksFrom) : v.IsLedger ? LedgerXml(v, company, booksFrom) : VoucherXml(v, company, live); }
            catch (ArgumentException e) { return new ImportResult(false, e.Message); }
            string raw;
            // Posts with a copy of the options made by with, set to a 60-second timeout. Only IO
            // failures are caught here.
            try { raw = await TallyClient.PostAsync(xml, o with { TimeoutMs = 60000 }, ct); }
            catch (System.IO.IOException e) { return new ImportResult(false, e.Message); }
            var result = ParseResponse(raw);
            // Trace gets the request id, the exact text sent and the raw reply alongside the
            // parsed result.
            Trace?.Invoke(v.Id, xml, raw, result);
            return result;
        }

        /// <summary>
        /// A blank godown means MainLocation; any other is trimmed.
        /// </summary>
        private static string GodownOf(WriteItem i)
        {
            return string.IsNullOrWhiteSpace(i.Godown) ? MainLocation : i.Godown.Trim();
        }

        /// <summary>
        /// One batch row. extra goes after the batch name and before the amount, which is how
        /// NoteXml adds its order and tracking tags. withAmount false leaves out the amount, as for
        /// unvalued lines and physical counts.
        /// </summary>
        private static string Batch(string godown, string batchName, double amount, string qty, bool withAmount, string extra = "")
        {
            return "<BATCHALLOCATIONS.LIST><GODOWNNAME>" + E(godown) + "</GODOWNNAME><BATCHNAME>" + E(batchName)
                + "</BATCHNAME>" + extra + (withAmount ? "<AMOUNT>" + N(amount) + "</AMOUNT>" : "")
                + "<ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY></BATCHALLOCATIONS.LIST>";
        }

        /// <summary>
        /// Stricter than VoucherXml's test: hyphens are allowed only in the yyyy-MM-dd positions. A
        /// null or malformed date throws.
        /// </summary>
        private static string DateOf(WriteVoucher v)
        {
            var d = (v.Date ?? "").Trim();
            if (!Regex.IsMatch(d, @"^\d{4}-?\d{2}-?\d{2}$")) throw new ArgumentException("bad date " + v.Date);
            return v.Date.Trim().Replace("-", "");
        }

        /// <summary>
        /// A blank voucher type gives the kind's default name; any other is trimmed.
        /// </summary>
        private static string TypeOf(WriteVoucher v, string fallback)
        {
            return string.IsNullOrWhiteSpace(v.VoucherType) ? fallback : v.VoucherType.Trim();
        }

        /// <summary>
        /// Writes the opening VOUCHER tag, always as a creation in the given view, and the common
        /// header fields. The caller appends the body and closes VOUCHER. A non-null narration or
        /// reference replaces the request's own.
        /// </summary>
        private static void Head(StringBuilder sb, WriteVoucher v, string type, string view, string narration = null, string reference = null)
        {
            var date = DateOf(v);
            sb.Append("<VOUCHER VCHTYPE=\"" + E(type) + "\" ACTION=\"Create\" OBJVIEW=\"" + view + "\">");
            sb.Append("<DATE>" + date + "</DATE><EFFECTIVEDATE>" + date + "</EFFECTIVEDATE><VOUCHERTYPENAME>"
                + E(type) + "</VOUCHERTYPENAME>");
            if (!string.IsNullOrWhiteSpace(v.Number)) sb.Append("<VOUCHERNUMBER>" + E(v.Number.Trim()) + "</VOUCHERNUMBER>");
            var refy = reference ?? v.Reference;
            if (!string.IsNullOrWhiteSpace(refy)) sb.Append("<REFERENCE>" + E(refy.Trim()) + "</REFERENCE>");
            sb.Append("<NARRATION>" + E(narration ?? v.Narration) + "</NARRATION>");
        }

        /// <summary>
        /// The line's value, never negative. A nonzero amount is used as its absolute value.
        /// Otherwise qty × rate is rounded to paise when the rate is positive, else the value is 0.
        /// Example: no amount, Qty 3, Rate 33.333 gives 99.999, which rounds to 100.00.
        /// </summary>
        private static double ValueOf(WriteItem i)
        {
            if (Math.Abs(i.Amount) > 0.0001) return Math.Abs(i.Amount);
            return i.Rate > 0 ? Math.Round(i.Qty * i.Rate * 100) / 100 : 0;
        }

        /// <summary>A stock journal's in and out lines. Each transfer line (godown to
        /// toGodown) is expanded into an out at its godown and an in at the
        /// destination. An in line without a value takes the rate of an out line for
        /// the same item and unit.</summary>
        public static (List<WriteItem> In, List<WriteItem> Out) StockJournalLines(WriteVoucher v)
        {
            // In and out lines are copied and lines without an item dropped, so the expansion and
            // rate filling below leave the request's own lists unchanged.
            var ins = (v.In ?? new List<WriteItem>()).Where(i => !string.IsNullOrWhiteSpace(i.Item)).Select(Copy).ToList();
            var outs = (v.Out ?? new List<WriteItem>()).Where(i => !string.IsNullOrWhiteSpace(i.Item)).Select(Copy).ToList();

            foreach (var i in v.Items.Where(x => !string.IsNullOrWhiteSpace(x.Item)))
            {
                // Every Items entry is a transfer and must name a destination godown.
                if (string.IsNullOrWhiteSpace(i.ToGodown))
                    throw new System.ArgumentException(
                        "stock journal line " + i.Item + ": a transfer needs godown and toGodown (or use in / out)");
                // Example: a blank godown, which means MainLocation, with toGodown "main location"
                // is the same godown and throws.
                if (string.Equals(GodownOf(i), i.ToGodown.Trim(), StringComparison.OrdinalIgnoreCase))
                    throw new System.ArgumentException(
                        "stock journal line " + i.Item + ": from and to godown are the same");
                // Example: 5 Nos from Store to Shop becomes an out of 5 at Store and an in of 5 at
                // Shop. Both keep the line's rate and amount.
                var outSide = Copy(i);
                outSide.ToGodown = null;
                outs.Add(outSide);
                var inSide = Copy(i);
                inSide.Godown = i.ToGodown.Trim();
                inSide.ToGodown = null;
                ins.Add(inSide);
            }
            // An in line without a value takes its rate from an out line of the same
            // item and unit that has one, and its amount from qty × that rate.
            foreach (var n in ins.Where(n => ValueOf(n) == 0).ToList())
            {
                // Example: an unvalued in line of 4 Nos, with an out line of the same item in Nos
                // at 12.5, gets rate 12.5 and amount 50.00. Only out lines with a positive rate
                // count, and the first match wins. Without one, the in line stays unvalued.
                var o = outs.FirstOrDefault(o2 => string.Equals(o2.Item.Trim(), n.Item.Trim(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals((o2.Unit ?? "").Trim(), (n.Unit ?? "").Trim(), StringComparison.OrdinalIgnoreCase)
                    && o2.Rate > 0);
                if (o != null) { n.Rate = o.Rate; n.Amount = Math.Round(n.Qty * o.Rate * 100) / 100; }
            }
            // These checks run after the expansion, so transfer lines count toward the minimum and
            // their quantities are checked too.
            if (ins.Count + outs.Count == 0) throw new System.ArgumentException("a stock journal needs at least one in or out line");
            if (ins.Concat(outs).Any(i => i.Qty <= 0)) throw new System.ArgumentException("stock journal quantities must be above 0");
            return (ins, outs);
        }

        /// <summary>
        /// Shallow copy of the line fields the stock builders use, so changes to the copy leave the
        /// request's lines as they were.
        /// </summary>
        private static WriteItem Copy(WriteItem i) => new WriteItem
        {
            Item = i.Item, Unit = i.Unit, Qty = i.Qty, Rate = i.Rate, DiscountPct = i.DiscountPct,
            Amount = i.Amount, Ledger = i.Ledger, BaseUnit = i.BaseUnit, BaseQty = i.BaseQty,
            Factor = i.Factor, Godown = i.Godown, ToGodown = i.ToGodown, OrderNo = i.OrderNo
        };

        /// <summary>
        /// A stock journal: the in lines as INVENTORYENTRIESIN, the out lines as
        /// INVENTORYENTRIESOUT, each with its godown on a batch row.
        /// </summary>
        public static string StockJournalXml(WriteVoucher v, string company)
        {
            // Lines are checked and expanded before any XML is written, so a bad line throws
            // before any output is built.
            var (ins, outs) = StockJournalLines(v);
            var type = TypeOf(v, "Stock Journal");
            var x = new StringBuilder();
            Head(x, v, type, "Consumption Voucher View", null);
            x.Append("<PERSISTEDVIEW>Consumption Voucher View</PERSISTEDVIEW><ISINVOICE>No</ISINVOICE>");
            // All in lines are written before all out lines.
            foreach (var i in ins) x.Append(JournalEntry("INVENTORYENTRIESIN.LIST", i, true));
            foreach (var i in outs) x.Append(JournalEntry("INVENTORYENTRIESOUT.LIST", i, false));
            x.Append("</VOUCHER>");
            return VoucherEnvelope(x, company);
        }

        /// <summary>
        /// In lines are deemed positive with a negative amount; out lines the reverse. An unvalued
        /// line writes no RATE or AMOUNT and no amount on its batch row, and RATE also needs a
        /// positive rate. Example: an in line of 4 at 12.5 writes -50.00 on the entry and on its
        /// batch row.
        /// </summary>
        private static string JournalEntry(string tag, WriteItem i, bool inward)
        {
            var (qty, rate) = LineQty(i);
            var value = ValueOf(i);
            var amount = inward ? -value : value;
            var valued = value > 0;
            var x = new StringBuilder();
            x.Append("<" + tag + "><STOCKITEMNAME>" + E(i.Item.Trim()) + "</STOCKITEMNAME><ISDEEMEDPOSITIVE>" + (inward ? "Yes" : "No") + "</ISDEEMEDPOSITIVE>");
            if (valued && i.Rate > 0) x.Append("<RATE>" + rate + "</RATE>");
            if (valued) x.Append("<AMOUNT>" + N(amount) + "</AMOUNT>");
            x.Append("<ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY>");
            x.Append(Batch(GodownOf(i), PrimaryBatch, amount, qty, valued));
            x.Append("</" + tag + ">");
            return x.ToString();
        }

        /// <summary>
        /// A receipt or delivery note for a party, in the invoice view, optionally
        /// against one or more orders.
        /// </summary>
        public static string NoteXml(WriteVoucher v, string company)
        {
            var receipt = v.Kind == "receipt_note";
            if (string.IsNullOrWhiteSpace(v.Party)) throw new System.ArgumentException("a " + (receipt ? "receipt" : "delivery") + " note needs a party");
            var items = v.Items.Where(i => !string.IsNullOrWhiteSpace(i.Item)).ToList();
            if (items.Count == 0) throw new System.ArgumentException("a " + (receipt ? "receipt" : "delivery") + " note needs at least one item");
            if (items.Any(i => i.Qty <= 0)) throw new System.ArgumentException("item quantities must be above 0");
            var type = TypeOf(v, receipt ? "Receipt Note" : "Delivery Note");
            var party = v.Party.Trim();
            // The note-level order is the default for every item without its own OrderNo. Its due
            // date is reformatted by OrderDate.
            string orderNo = string.IsNullOrWhiteSpace(v.AgainstOrder?.Number) ? null : v.AgainstOrder.Number.Trim();
            string orderDue = string.IsNullOrWhiteSpace(v.AgainstOrder?.DueDate) ? null : OrderDate(v.AgainstOrder.DueDate.Trim());
            // An explicit TrackingNumber wins, even when empty. Otherwise the voucher number is
            // used, and the result goes on every batch row.
            var tracking = v.TrackingNumber != null ? v.TrackingNumber.Trim() : (v.Number ?? "").Trim();
            var narration = (v.Narration ?? "").Trim();
            // Mixed notes: rows partly against an order, partly not. Every order the
            // note fills is named once in the narration.
            var lineOrders = items.Select(i => string.IsNullOrWhiteSpace(i.OrderNo) ? orderNo : i.OrderNo.Trim()).Where(o => o != null).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (lineOrders.Count > 0)
            {
                var orderNar = "Against order " + string.Join(", ", lineOrders);
                if (narration.IndexOf(orderNar, StringComparison.OrdinalIgnoreCase) < 0)
                    narration = (narration.Length > 0 ? narration + " | " : "") + orderNar;
            }
            // The order list becomes the reference only when OrderLinkAsNarration is on and the
            // request has no reference. Otherwise Head uses the request's own reference.
            var orderReference = OrderLinkAsNarration && string.IsNullOrWhiteSpace(v.Reference) && lineOrders.Count > 0 ? string.Join(", ", lineOrders) : null;
            var x = new StringBuilder();
            Head(x, v, type, "Invoice Voucher View", narration, orderReference);
            x.Append("<PARTYLEDGERNAME>" + E(party) + "</PARTYLEDGERNAME><PARTYNAME>" + E(party) + "</PARTYNAME>");
            x.Append("<VCHENTRYMODE>Item Invoice</VCHENTRYMODE><PERSISTEDVIEW>Invoice Voucher View</PERSISTEDVIEW><ISINVOICE>No</ISINVOICE>");
            // Ledger lines without a name are skipped. The rest follow VoucherXml's sign rule but
            // carry no cost or bank allocation.
            foreach (var l in v.Lines.Where(l => !string.IsNullOrWhiteSpace(l.Ledger)))
            {
                var party2 = string.Equals(l.Ledger.Trim(), party, StringComparison.OrdinalIgnoreCase);
                x.Append("<LEDGERENTRIES.LIST><LEDGERNAME>" + E(l.Ledger.Trim()) + "</LEDGERNAME><ISDEEMEDPOSITIVE>"
                    + (l.Amount < 0 ? "Yes" : "No") + "</ISDEEMEDPOSITIVE><ISPARTYLEDGER>" + (party2 ? "Yes" : "No")
                    + "</ISPARTYLEDGER><AMOUNT>" + N(l.Amount) + "</AMOUNT>");
                if (!string.IsNullOrWhiteSpace(l.BillRef))
                    x.Append("<BILLALLOCATIONS.LIST><NAME>" + E(l.BillRef) + "</NAME><BILLTYPE>" + E(l.BillType ?? "New Ref")
                        + "</BILLTYPE><AMOUNT>" + N(l.Amount) + "</AMOUNT></BILLALLOCATIONS.LIST>");
                x.Append("</LEDGERENTRIES.LIST>");
            }
            foreach (var it in items)
            {
                var amount = ValueOf(it); // signed per VCHENTRYMODE, as a sales invoice
                // A receipt note is inward: deemed positive with a negated amount, so 5 at 20
                // gives -100.00.
                var amt = receipt ? -amount : amount;
                var (qty, rate) = LineQty(it);
                x.Append("<ALLINVENTORYENTRIES.LIST><STOCKITEMNAME>" + E(it.Item.Trim()) + "</STOCKITEMNAME><ISDEEMEDPOSITIVE>"
                    + (receipt ? "Yes" : "No") + "</ISDEEMEDPOSITIVE>");
                // RATE only for a positive rate; the amount is always written, even when 0.00.
                if (it.Rate > 0) x.Append("<RATE>" + rate + "</RATE>");
                if (it.DiscountPct > 0) x.Append("<DISCOUNT>" + Q(it.DiscountPct) + "</DISCOUNT>");
                x.Append("<AMOUNT>" + N(amt) + "</AMOUNT><ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY>");
                // A note against an order carries the order's own number and due date
                // on its batch row. The line's own order comes first: one note can
                // fill several orders.
                string lOrder = string.IsNullOrWhiteSpace(it.OrderNo) ? orderNo : it.OrderNo.Trim();
                // With OrderLinkAsNarration on, the row carries only the tracking number. The due
                // date is the note-level one for every order, and it is written only on a row that
                // has an order.
                var orderRow = (lOrder != null && !OrderLinkAsNarration ? "<ORDERNO>" + E(lOrder) + "</ORDERNO>" : "")
                    + (tracking.Length > 0 ? "<TRACKINGNUMBER>" + E(tracking) + "</TRACKINGNUMBER>" : "")
                    + (lOrder != null && !OrderLinkAsNarration && orderDue != null ? "<ORDERDUEDATE P=\"" + orderDue + "\">" + orderDue + "</ORDERDUEDATE>" : "");
                x.Append(Batch(GodownOf(it), PrimaryBatch, amt, qty, true, orderRow));
                // The accounting allocation is written only when the item names a ledger.
                if (!string.IsNullOrWhiteSpace(it.Ledger))
                    x.Append("<ACCOUNTINGALLOCATIONS.LIST><LEDGERNAME>" + E(it.Ledger.Trim()) + "</LEDGERNAME><ISDEEMEDPOSITIVE>"
                        + (receipt ? "Yes" : "No") + "</ISDEEMEDPOSITIVE><AMOUNT>" + N(amt) + "</AMOUNT></ACCOUNTINGALLOCATIONS.LIST>");
                x.Append("</ALLINVENTORYENTRIES.LIST>");
            }
            x.Append("</VOUCHER>");
            return VoucherEnvelope(x, company);
        }

        /// <summary>
        /// A PHYSICAL STOCK voucher: what was counted on the shelf. One inventory
        /// entry per item and unit with the counted total, and a batch row per
        /// godown carrying that godown's count, without amounts.
        /// </summary>
        public static string PhysicalStockXml(WriteVoucher v, string company)
        {
            var items = v.Items.Where(i => !string.IsNullOrWhiteSpace(i.Item)).ToList();
            if (items.Count == 0) throw new System.ArgumentException("a physical stock voucher needs at least one counted item");
            // Negative counts or base quantities are refused; zero passes.
            if (items.Any(i => i.Qty < 0 || (i.BaseQty is { } bq && bq < 0))) throw new System.ArgumentException("counted quantities cannot be below 0");
            // One row per item per godown: the same item counted twice in one godown
            // is refused.
            var dup = items.GroupBy(i => (TallyClient.NameKey(i.Item), GodownOf(i).ToLowerInvariant())).FirstOrDefault(g => g.Count() > 1);
            // Duplicates are keyed on NameKey of the item and the lower-cased godown, so a blank
            // godown and "Main Location" collide.
            if (dup != null) throw new System.ArgumentException(dup.First().Item.Trim() + " is counted twice in " + GodownOf(dup.First()));
            var type = TypeOf(v, "Physical Stock");
            var x = new StringBuilder();
            Head(x, v, type, "Consumption Voucher View", null);
            x.Append("<PERSISTEDVIEW>Consumption Voucher View</PERSISTEDVIEW><ISINVOICE>No</ISINVOICE>");
            // Lines are grouped by item, unit and base unit, so one item counted in two units
            // becomes two entries.
            foreach (var group in items.GroupBy(i => (TallyClient.NameKey(i.Item), UnitKey(i.Unit), UnitKey(i.BaseUnit))))
            {
                var lines = group.ToList();
                var first = lines[0];
                // The base total is summed only when every line has a BaseQty or a positive
                // Factor; otherwise LineQty writes the plain summed quantity. Example: 2 Box and 1
                // Box, both at factor 12, give " 36 Nos = 3 Box".
                double? baseQty = lines.All(l => l.BaseQty is { } || l.Factor is { } f && f > 0) ? lines.Sum(l => l.BaseQty ?? (l.Qty * l.Factor!.Value)) : (double?)null;
                var (qty, _) = LineQty(new WriteItem { Item = first.Item, Unit = first.Unit, BaseUnit = first.BaseUnit, Qty = lines.Sum(l => l.Qty), BaseQty = baseQty });
                x.Append("<INVENTORYENTRIES.LIST><STOCKITEMNAME>" + E(first.Item.Trim()) + "</STOCKITEMNAME><ISDEEMEDPOSITIVE>Yes</ISDEEMEDPOSITIVE>"
                    + "<ACTUALQTY>" + qty + "</ACTUALQTY><BILLEDQTY>" + qty + "</BILLEDQTY>");
                // Each godown's row carries that line's own quantity text and no amount.
                foreach (var l in lines) x.Append(Batch(GodownOf(l), PrimaryBatch, 0, LineQty(l).Actual, false));
                x.Append("</INVENTORYENTRIES.LIST>");
            }
            x.Append("</VOUCHER>");
            return VoucherEnvelope(x, company);
        }
    }
}
