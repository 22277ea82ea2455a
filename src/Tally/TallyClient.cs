/*
 * Builds XML export requests for an accounting server's local HTTP port, posts them one at a time,
 * and turns the answers into company, group, ledger, stock, bill, voucher and balance objects.
 * Every read goes through PostAsync, which holds a single gate, picks UTF-16 or UTF-8 from a
 * shared switch, and gives each send its own deadline. Readers build a request with
 * CollectionRequest or ReportRequest, and many resend a smaller fetch list when the answer carries
 * a LINEERROR element. Parsers find objects with ObjectsOf and normalise text with Amount,
 * Quantity, IsoDate and CleanName. Dated sub-lists are resolved by Current to the entry in force
 * today.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace TallyConnector.Core.Tally
{
    /// <summary>Talks to Tally's built-in XML server.</summary>
    public static class TallyClient
    {
        // No client-wide timeout: each request carries its own deadline (see SendOnceAsync).
        private static readonly HttpClient Http = new HttpClient(Compat.Handler(false)) { Timeout = Timeout.InfiniteTimeSpan };
        /// <summary>
        /// Held for the whole post, including any UTF-8 resend, so the two sends of one post also
        /// run back to back with no other request between them.
        /// </summary>
        private static readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Changed only while Gate is held; _inFlight is decremented before the gate is released.
        /// </summary>
        private static int _inFlight, _maxInFlight;

        /// <summary>
        /// The most requests ever outstanding at once in this process. It cannot exceed 1:
        /// <see cref="PostAsync"/> takes a single gate, so a second post queues rather than
        /// piling on top of the first.
        /// </summary>
        public static int MaxInFlight => _maxInFlight;
        /// <summary>
        /// Waits its turn at the gate, then sends and returns the decoded answer text. If ct is
        /// cancelled while the call is still waiting, it throws before anything is sent.
        /// </summary>
        public static async Task<string> PostAsync(string xml, TallyOptions o, CancellationToken ct = default)
        {
            // One request to Tally at a time.
            await Gate.WaitAsync(ct);
            // WaitAsync sits before the try so that a cancelled wait never reaches the Release in
            // finally. Releasing a slot that was not taken would either free the slot another post
            // holds or throw because the count is already at its maximum.
            try
            {
                // The read, compare and store of the maximum needs no lock of its own, because
                // only the gate holder reaches it.
                int now = System.Threading.Interlocked.Increment(ref _inFlight);
                if (now > _maxInFlight) _maxInFlight = now;
                return await PostNowAsync(xml, o, ct);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref _inFlight);
                // Released last, after the counter drops, so the next post never sees a count left
                // over from this one.
                Gate.Release();
            }
        }

        // Requests start out as UTF-16; once a UTF-8 retry is read where UTF-16 was not,
        // later requests stay on UTF-8.
        private static volatile bool _utf16 = true;

        /// <summary>Live switch for the request encoding.</summary>
        public static bool Utf16Requests { get => _utf16; set => _utf16 = value; }

        /// <summary>The exact request content for one encoding.</summary>
        public static ByteArrayContent RequestContent(string xml, bool utf16) => new ByteArrayContent(
            utf16 ? System.Text.Encoding.Unicode.GetPreamble().Concat(System.Text.Encoding.Unicode.GetBytes(xml)).ToArray()
                  : System.Text.Encoding.UTF8.GetBytes(xml))
        { Headers = { ContentType = new MediaTypeHeaderValue("text/xml") { CharSet = utf16 ? "utf-16" : "utf-8" } } };

        /// <summary>
        /// The one place an answer is turned into text. A UTF-16 answer without a BOM decodes
        /// as UTF-8 with its zero bytes kept, so any NUL in the result means the bytes are re-read
        /// as UTF-16.
        /// </summary>
        public static string DecodeAnswer(byte[] buf)
        {
            // An answer opening with FF FE is UTF-16 little-endian with a BOM, so the two BOM
            // bytes are skipped and the rest is decoded. Anything else, including an empty or
            // one-byte buffer, is first read as UTF-8.
            string body = buf.Length > 1 && buf[0] == 0xFF && buf[1] == 0xFE
                ? System.Text.Encoding.Unicode.GetString(buf, 2, buf.Length - 2)
                : System.Text.Encoding.UTF8.GetString(buf);
            // Example: a BOM-less UTF-16 answer for "<A>" arrives as 3C 00 41 00 3E 00. Read as
            // UTF-8 it gives '<', NUL, 'A', NUL, '>', NUL, so it is read again as UTF-16 and
            // yields "<A>". A leading U+FEFF is trimmed if the bytes still held one.
            if (body.IndexOf('\0') >= 0) body = System.Text.Encoding.Unicode.GetString(buf).TrimStart('\uFEFF');
            return body;
        }

        /// <summary>Sends once in the current encoding; an unread UTF-16 answer is retried as UTF-8.</summary>
        private static async Task<string> PostNowAsync(string xml, TallyOptions o, CancellationToken ct)
        {
            // Captures the switch once, so the first send and the decision to retry agree even if
            // Utf16Requests changes in between.
            bool sent = _utf16;
            var first = await SendOnceAsync(xml, o, sent, ct);
            // The first answer is returned when it was already sent as UTF-8, or when it came back
            // with a success status and non-blank text. Only a failed UTF-16 send is retried.
            if (!sent || first.ok) return first.text;
            // The same XML goes out again as UTF-8 under a fresh deadline, so one post can take up
            // to twice TimeoutMs.
            var reread = await SendOnceAsync(xml, o, false, ct);
            // Only a usable UTF-8 answer flips the shared switch, after which every later post
            // starts on UTF-8. If the retry is unusable too, its text is still returned and the
            // switch is left as it was.
            if (reread.ok) _utf16 = false;
            return reread.text;
        }

        /// <summary>
        /// Performs one POST and reports (ok, text). ok needs a success status and an answer that
        /// is not blank after trimming. A non-success status is not an exception: its body is
        /// decoded and returned with ok false, so PostNowAsync can decide whether to retry.
        /// </summary>
        private static async Task<(bool ok, string text)> SendOnceAsync(string xml, TallyOptions o, bool utf16, CancellationToken ct)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct))
            {
                // The clock starts here, before the request is built, and covers connecting,
                // sending and reading the whole body. The linked source also fires when the
                // caller's own token does.
                cts.CancelAfter(o.TimeoutMs);
                byte[] buf;
                bool success;
                try
                {
                    // The URL is the root path at o.Host and o.Port. Content is rebuilt for every
                    // send because each encoding needs its own bytes and charset.
                    using (var req = new HttpRequestMessage(HttpMethod.Post, $"http://{o.Host}:{o.Port}/") { Content = RequestContent(xml, utf16) })
                    {
                        // Turns off the Expect: 100-continue header, so the body goes out with the
                        // headers instead of after a wait for an interim reply.
                        req.Headers.ExpectContinue = false;
                        // ResponseContentRead keeps the whole body under the deadline, not just the headers.
                        using (var res = await Http.SendAsync(req, HttpCompletionOption.ResponseContentRead, cts.Token))
                        {
                            // Both values are read before the response is disposed. A non-success
                            // status is recorded here, not thrown.
                            buf = await res.Content.ReadAsByteArrayAsync();
                            success = res.IsSuccessStatusCode;
                        }
                    }
                }
                catch (OperationCanceledException) when (!ct.IsCancellationRequested)
                {
                    // Reached only when the deadline, not the caller, cancelled the send. A
                    // caller's own cancellation passes out unchanged as
                    // OperationCanceledException.
                    throw new IOException("Tally did not answer in time. Is a large report open in it?");
                }
                catch (HttpRequestException e) when (Compat.IsConnectionRefused(e))
                {
                    // A refused connection becomes an IOException naming the configured port. Any
                    // other HttpRequestException propagates as it is.
                    throw new IOException($"Cannot reach TallyPrime on port {o.Port}. Open Tally, then F1 (Help) > Settings > Connectivity: set \"TallyPrime acts as\" to Both and the port to {o.Port}.");
                }
                // Failed statuses are decoded too, so the text of a refusal still reaches the
                // caller.
                string text = DecodeAnswer(buf);
                // Whitespace-only text counts as a failure, so PostNowAsync also retries a blank
                // UTF-16 answer as UTF-8.
                return (success && text.Trim().Length > 0, text);
            }
        }

        // Tally's trailing Dr/Cr marker on an amount.
        private static readonly Regex DrCrTail = new Regex(@"\s*(dr|cr)\.?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Fetch a Collection into one XML answer. Each of <paramref name="filters"/> becomes a
        /// <c>FILTER</c> on the collection and a <c>SYSTEM Formulae</c> of the same name.
        /// </summary>
        public static string CollectionRequest(string id, string type, IEnumerable<string> fetch,
            string company = null, string childOf = null, IEnumerable<Filter> filters = null,
            string fromDate = null, string toDate = null)
        {
            // Materialised once because the filters are walked twice: once for the FILTER names
            // and once for their SYSTEM formulas. A null list adds neither.
            var fs = (filters ?? Array.Empty<Filter>()).ToList();
            string E(string x) => TallyXml.Escape(x);
            // Every caller-supplied value passes through TallyXml.Escape. Company and date
            // variables are written only when they are non-null, and dates are written exactly as
            // given, so callers pass yyyymmdd text. Example: Filter("BHLive", "NOT $IsOptional")
            // adds <FILTER>BHLive</FILTER> inside the collection and, after it, a SYSTEM Formulae
            // element named BHLive that holds the formula.
            return "<ENVELOPE>\n" + "<HEADER><VERSION>1</VERSION><TALLYREQUEST>Export</TALLYREQUEST><TYPE>Collection</TYPE><ID>" + E(id) + "</ID></HEADER>\n"
            + "<BODY><DESC>\n" + "<STATICVARIABLES><SVEXPORTFORMAT>$$SysName:XML</SVEXPORTFORMAT>"
            + (company != null ? $"<SVCURRENTCOMPANY>{E(company)}</SVCURRENTCOMPANY>" : "")
            + (fromDate != null ? $"<SVFROMDATE TYPE=\"Date\">{E(fromDate)}</SVFROMDATE>" : "")
            + (toDate != null ? $"<SVTODATE TYPE=\"Date\">{E(toDate)}</SVTODATE>" : "")
            + "</STATICVARIABLES>\n" + "<TDL><TDLMESSAGE>\n" + $"<COLLECTION NAME=\"{E(id)}\" ISMODIFY=\"No\"><TYPE>{E(type)}</TYPE>"
            + (childOf != null ? $"<CHILDOF>{E(childOf)}</CHILDOF>" : "") + "\n"
            + string.Join("", fetch.Select(x => "<FETCH>" + E(x) + "</FETCH>"))
            + string.Join("", fs.Select(x => "<FILTER>" + E(x.Name) + "</FILTER>"))
            + "</COLLECTION>\n"
            + string.Join("", fs.Select(x => "<SYSTEM TYPE=\"Formulae\" NAME=\"" + E(x.Name) + "\">" + E(x.Formula) + "</SYSTEM>"))
            + "\n</TDLMESSAGE></TDL>\n" + "</DESC></BODY></ENVELOPE>";

        }

        /// <summary>A named TDL formula applied as a collection filter.</summary>
        public sealed record Filter(string Name, string Formula);

        /// <summary>One month of vouchers as read, and whether the answer was a clean export.</summary>
        public sealed record MonthRead(List<Voucher> Vouchers, List<CancelledVoucher> Cancelled, string From, string To, bool Trusted = true);

        /// <summary>The live voucher ids of one month.</summary>
        public sealed record MonthIds(string From, string To, List<string> Guids);

        /// <summary>Export request for a built-in report.</summary>
        public static string ReportRequest(string id, string company)
        {
            // Asks for a named report in Data mode rather than for a collection. EXPLODEFLAG is
            // always Yes, and no date variables are sent.
            return "<ENVELOPE>\n<HEADER><VERSION>1</VERSION><TALLYREQUEST>Export</TALLYREQUEST><TYPE>Data</TYPE><ID>" + TallyXml.Escape(id) + "</ID></HEADER>\n"
                + "<BODY><DESC><STATICVARIABLES><SVEXPORTFORMAT>$$SysName:XML</SVEXPORTFORMAT>"
                + (company != null ? "<SVCURRENTCOMPANY>" + TallyXml.Escape(company) + "</SVCURRENTCOMPANY>" : "")
                + "<EXPLODEFLAG>Yes</EXPLODEFLAG></STATICVARIABLES></DESC></BODY></ENVELOPE>";
        }

        /// <summary>Tally amount text to a number: Dr is negative, Cr positive.</summary>
        public static double Amount(string raw)
        {
            // Null, empty and blank text all give 0.
            string s = (raw ?? "").Trim();
            if (s.Length == 0) return 0;
            // Commas are removed and any trailing Dr/Cr marker is cut before parsing with the
            // invariant culture. Text that does not parse, or that parses to NaN or infinity,
            // gives 0 rather than an error.
            if (!double.TryParse(DrCrTail.Replace(s.Replace(",", ""), ""), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
                || double.IsNaN(value) || double.IsInfinity(value))
                return 0;
            // The marker then sets the sign, whatever sign the digits had. Example: "1,234.50 Dr"
            // parses as 1234.5 and returns -1234.5, and "-75 Cr." returns 75. "-75" with no marker
            // keeps -75.
            if (Regex.IsMatch(s, @"dr\.?$", RegexOptions.IgnoreCase)) return -Math.Abs(value);
            if (Regex.IsMatch(s, @"cr\.?$", RegexOptions.IgnoreCase)) return Math.Abs(value);
            return value;
        }

        /// <summary>The leading number of a quantity such as "12.5 Nos".</summary>
        public static double Quantity(string raw)
        {
            // QtyRe takes, after any leading spaces, an optional minus, digits and commas, and an
            // optional decimal part. Example: "1,200.5 Kgs" gives 1200.5 and ".5 Nos" gives 0.5.
            // Text with no leading number, such as "Nos", gives 0.
            Match m = QtyRe.Match(raw ?? "");
            if (!m.Success || !double.TryParse(m.Groups[1].Value.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                return 0;
            return value;
        }

        /// <summary>yyyymmdd or d-Mon-yy(yy) to yyyy-mm-dd; null if neither.</summary>
        public static string IsoDate(string raw)
        {
            // Null and blank input match neither pattern and return null.
            string s = (raw ?? "").Trim();
            // Eight digits are split into year, month and day as they stand, so "20240401" becomes
            // "2024-04-01".
            Match m = Regex.Match(s, @"^(\d{4})(\d{2})(\d{2})$");
            if (m.Success) return m.Groups[1].Value + "-" + m.Groups[2].Value + "-" + m.Groups[3].Value;
            // The month name is looked up in the Months table ignoring case; an unknown
            // three-letter name returns null.
            m = Regex.Match(s, @"^(\d{1,2})-([A-Za-z]{3})-(\d{2}|\d{4})$");
            if (m.Success && Months.TryGetValue(m.Groups[2].Value, out string month))
            {
                // A two-digit year is placed in the 2000s and the day is padded. So "1-Apr-24"
                // becomes "2024-04-01", and "15-apr-2023" becomes "2023-04-15".
                string year = m.Groups[3].Value;
                return (year.Length == 2 ? "20" + year : year) + "-" + month + "-" + m.Groups[1].Value.PadLeft(2, '0');
            }
            return null;
        }

        /// <summary>
        /// Control characters from U+0000 to U+001F, which include tab and newline, become spaces.
        /// Every whitespace run then becomes one space and the ends are trimmed. Null gives "".
        /// Example: " Cash", a newline, then "in  Hand " becomes "Cash in Hand".
        /// </summary>
        public static string CleanName(string n) => Ws.Replace(Ctl.Replace(n ?? "", " "), " ").Trim();

        /// <summary>
        /// The case-insensitive key for every name lookup in this class: bill parties, voucher
        /// types and stock ledgers are all matched on it. Dictionaries that callers pass in must be
        /// keyed on NameKey too.
        /// </summary>
        public static string NameKey(string n) => CleanName(n).ToLowerInvariant();

        /// <summary>
        /// The invariant culture keeps the digits and the calendar fixed whatever the machine's
        /// regional settings are. This is the date form the request variables and filters use.
        /// </summary>
        public static string Yyyymmdd(DateTime d) => d.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

        public static string IsoDay(DateTime d) => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>The non-empty objects with the given tag, inside the collections if there are any.</summary>
        public static List<XNode> ObjectsOf(string xml, string tag)
        {
            // When the answer has COLLECTION elements, only objects inside them count, so tags of
            // the same name elsewhere in the envelope are not picked up. Otherwise the whole
            // document is searched.
            XNode root = TallyXml.Parse(xml);
            List<XNode> collections = root.FindAll("COLLECTION");
            List<XNode> scopes = collections.Count > 0 ? collections : new List<XNode> { root };
            // Nodes with neither children nor attributes are dropped, so an empty placeholder tag
            // never becomes an object.
            return scopes.SelectMany(c => c.FindAll(tag)).Where(x => x.Children.Count > 0 || x.Attrs.Count > 0).ToList();
        }

        /// <summary>
        /// The name is sought in three places, in order: a NAME attribute, a NAME child, then the
        /// entry under LANGUAGENAME.LIST and NAME.LIST. The result is cleaned and may be empty;
        /// callers drop empty names where that matters.
        /// </summary>
        private static string NameOf(XNode node)
        {
            string name = node.Attr("NAME");
            if (string.IsNullOrEmpty(name)) name = node.ChildText("NAME");
            // If LANGUAGENAME.LIST or its NAME.LIST is missing, the expression falls back to the
            // node itself and repeats the NAME child lookup.
            if (string.IsNullOrEmpty(name)) name = (node.Child("LANGUAGENAME.LIST")?.Child("NAME.LIST") ?? node).ChildText("NAME");
            return CleanName(name);
        }

        /// <summary>
        /// Turns null or empty into null, so optional fields come out as null rather than "". Text
        /// made only of spaces is kept.
        /// </summary>
        private static string Nz(string s) => string.IsNullOrEmpty(s) ? null : s;

        /// <summary>
        /// Returns the first argument that is neither null nor empty, or null when all are. Several
        /// callers add ?? "" so the result can go straight into Nz or CleanName.
        /// </summary>
        private static string First(params string[] xs) => xs.FirstOrDefault(x => !string.IsNullOrEmpty(x));

        /// <summary>
        /// Lists the Company collection with no current company set, then tops up missing GSTIN,
        /// address, state and pincode from each company's tax units. When raw is given, it receives
        /// a label and the exact answer text of each request.
        /// </summary>
        public static async Task<List<Company>> ListCompaniesAsync(TallyOptions o, Action<string, string> raw = null, CancellationToken ct = default)
        {
            string xml = await PostAsync(CollectionRequest("BH Companies", "Company", new[]
            {
                "NAME", "GUID", "STARTINGFROM", "BOOKSFROM", "STATENAME", "PINCODE", "ADDRESS.LIST", "ADDRESS", "MAILINGNAME",
                "EMAIL", "PHONENUMBER", "MOBILENUMBERS.LIST", "WEBSITE", "INCOMETAXNUMBER", "GSTREGISTRATIONNUMBER", "GSTIN",
                "COMPANYCONTACTPERSON", "COMPANYCONTACTNUMBER", "GSTREGISTRATIONDETAILS.LIST", "ISCOSTCENTRESON"
            }), o, ct);
            raw?.Invoke("Companies", xml);
            // Companies whose cleaned name is empty are dropped after shaping.
            var companies = ObjectsOf(xml, "COMPANY").Select(c =>
            {
                // Non-empty ADDRESS texts found under the company are joined with ", " into
                // Address.
                var address = c.FindAll("ADDRESS").Select(a => a.Text).Where(t => t.Length > 0).ToList();
                string allText = string.Join(" ", c.FindAll("*").Select(n => n.Text));
                // The GSTIN is the first non-empty of the two registration fields. Failing those,
                // it is the first GstinRe match in the text of all the company's elements, joined
                // by spaces. It is upper-cased, and an empty result becomes null.
                string gstin = Nz((First(c.ChildText("GSTREGISTRATIONNUMBER"), c.ChildText("GSTIN"), GstinRe.Match(allText).Value) ?? "").ToUpperInvariant());
                // The PAN is INCOMETAXNUMBER or, failing that, the first PanRe match in the joined
                // text once the GSTIN's characters are removed from it. Phone takes the first
                // non-empty of two phone fields and the first non-empty MOBILENUMBERS.LIST text.
                // It is null only when all three are empty.
                return new Company
                {
                    Name = NameOf(c),
                    Guid = c.ChildText("GUID"),
                    BooksFrom = IsoDate(c.ChildText("BOOKSFROM")),
                    State = Nz(c.ChildText("STATENAME")),
                    Gstin = gstin,
                    Pan = Nz((First(c.ChildText("INCOMETAXNUMBER"), PanRe.Match(gstin != null ? allText.Replace(gstin, "") : allText).Value) ?? "").ToUpperInvariant()),
                    Address = address.Count > 0 ? string.Join(", ", address) : null,
                    Pincode = Nz(c.ChildText("PINCODE")),
                    Email = Nz(c.ChildText("EMAIL")),
                    Phone = First(c.ChildText("PHONENUMBER"), c.ChildText("COMPANYCONTACTNUMBER"),
                        c.FindAll("MOBILENUMBERS.LIST").Select(m => m.Text).FirstOrDefault(t => t.Length > 0) ?? ""),
                    Website = Nz(c.ChildText("WEBSITE")),
                    Contact = Nz(c.ChildText("COMPANYCONTACTPERSON")),
                    CostCentresOn = YesNo(c.ChildText("ISCOSTCENTRESON")),
                };
            }).Where(c => c.Name.Length > 0).ToList();

            // Each company that needs tax units costs one more request, made after the main list
            // so the posts stay sequential.
            foreach (Company company in companies)
            {
                // Only companies still missing a GSTIN or an address ask for tax units. A company
                // that has both keeps Registrations unset.
                if (company.Gstin != null && company.Address != null) continue;
                try
                {
                    // The same collection request shape as above, scoped to this company by name.
                    string units = await PostAsync(CollectionRequest("BH TaxUnits", "TaxUnit", new[]
                    {
                        "NAME", "GSTIN", "GSTREGISTRATIONNUMBER", "GSTREGISTRATIONTYPE", "STATENAME", "PINCODE",
                        "ADDRESS.LIST", "ADDRESS", "MAILINGNAME", "ISDEFAULT"
                    }, company.Name), o, ct);
                    // The dump label replaces each run of non-word characters with an underscore
                    // and keeps at most 40 characters. Example: "A & B Traders" becomes
                    // "TaxUnits_A_B_Traders".
                    string key = Regex.Replace(company.Name, @"\W+", "_");
                    raw?.Invoke("TaxUnits_" + key.Substring(0, Math.Min(40, key.Length)), units);
                    // A unit counts as GST when its TAXTYPE attribute mentions gst in any case, or
                    // when a GSTIN can be found on it.
                    var gstUnits = ObjectsOf(units, "TAXUNIT")
                        .Where(u => Regex.IsMatch(u.Attr("TAXTYPE"), "gst", RegexOptions.IgnoreCase) || GstinOf(u) != null).ToList();
                    // The unit marked ISDEFAULT Yes wins; otherwise the first GST unit in answer
                    // order is used.
                    XNode unit = gstUnits.FirstOrDefault(u => Regex.IsMatch(u.ChildText("ISDEFAULT"), "^yes$", RegexOptions.IgnoreCase)) ?? gstUnits.FirstOrDefault();
                    if (unit == null) continue;
                    // Each field is filled only if the company list left it null, so values from
                    // the company record are never overwritten.
                    if (company.Gstin == null) company.Gstin = GstinOf(unit);
                    if (company.Address == null) company.Address = Nz(string.Join(", ", unit.FindAll("ADDRESS").Select(a => a.Text).Where(t => t.Length > 0)));
                    if (company.State == null) company.State = Nz(unit.ChildText("STATENAME"));
                    if (company.Pincode == null) company.Pincode = Nz(unit.ChildText("PINCODE"));
                    // Counts every GST unit found, not only the one chosen.
                    company.Registrations = gstUnits.Count;
                }
                catch when (!ct.IsCancellationRequested)
                {
                    // The tax units only fill gaps; the company stands without them.
                }
            }
            return companies;
        }

        /// <summary>
        /// Tries the TAXREGISTRATION attribute, then three child fields, then the first GstinRe
        /// match across the text of all the unit's elements. The result is upper-cased, and empty
        /// becomes null.
        /// </summary>
        private static string GstinOf(XNode u)
        {
            return Nz((First(u.Attr("TAXREGISTRATION"), u.ChildText("GSTREGNUMBER"), u.ChildText("GSTIN"), u.ChildText("GSTREGISTRATIONNUMBER"),
                GstinRe.Match(string.Join(" ", u.FindAll("*").Select(n => n.Text))).Value) ?? "").ToUpperInvariant());
        }

        /// <summary>The latest sales voucher of the last 180 days, or null if there is none.</summary>
        public static async Task<LastSales> ReadLastSalesAsync(string company, TallyOptions o, Action<string, string> raw = null, CancellationToken ct = default)
        {
            // The window runs from 180 days back to today, by the local clock, and is sent as
            // yyyymmdd date variables.
            DateTime today = DateTime.Today;
            DateTime from = today.AddDays(-180);
            // The BHIsSales filter applies the $$IsSales formula to each voucher's type name, so
            // the selection happens on the server.
            string xml = await PostAsync(CollectionRequest("BH Last Sales", "Voucher", new[] { "VOUCHERNUMBER", "DATE", "VOUCHERTYPENAME" }, company, null,
                new[] { new Filter("BHIsSales", "$$IsSales:$VoucherTypeName") }, Yyyymmdd(from), Yyyymmdd(today)), o, ct);
            raw?.Invoke("Last_Sales", xml);
            // Rows that lack a number or a readable date are ignored.
            var rows = ObjectsOf(xml, "VOUCHER")
                .Select(v => (number: v.ChildText("VOUCHERNUMBER"), date: IsoDate(v.ChildText("DATE")), type: v.ChildText("VOUCHERTYPENAME")))
                .Where(r => r.number.Length > 0 && r.date != null).ToList();
            if (rows.Count == 0) return null;
            // ISO dates sort correctly as plain text. Within one day, numbers are compared by
            // NumericCompare, so "S/10" sorts after "S/9" and becomes the last.
            rows.Sort((a, b) =>
            {
                int byDate = string.CompareOrdinal(a.date, b.date);
                return byDate == 0 ? NumericCompare(a.number, b.number) : byDate;
            });
            // After the ascending sort the final row is the latest. Count is the number of usable
            // sales rows in the window, and Since is the window's start.
            var last = rows[rows.Count - 1];
            return new LastSales { Number = last.number, Date = last.date, Type = last.type, Count = rows.Count, Since = IsoDay(from) };
        }

        /// <summary>Compares text with embedded numbers by their value, e.g. "S/9" before "S/10".</summary>
        public static int NumericCompare(string a, string b)
        {
            // Splitting on a captured digit group keeps the digits as parts of their own. "S/9"
            // gives ["S/", "9", ""] and "S/10" gives ["S/", "10", ""].
            string[] pa = Regex.Split(a, @"(\d+)");
            string[] pb = Regex.Split(b, @"(\d+)");
            for (int i = 0; i < Math.Min(pa.Length, pb.Length); i++)
            {
                // Parts are compared as numbers only when both parse as long. Otherwise, including
                // digit runs too long for a long, they compare as text ignoring case. In the
                // example the "S/" parts tie, and 9 against 10 decides.
                int d = long.TryParse(pa[i], out long na) && long.TryParse(pb[i], out long nb)
                    ? na.CompareTo(nb)
                    : string.Compare(pa[i], pb[i], StringComparison.OrdinalIgnoreCase);
                if (d != 0) return d;
            }
            // When all shared parts tie, the string with fewer parts sorts first, so "A" comes
            // before "A1". "S/07" and "S/7" compare equal.
            return pa.Length.CompareTo(pb.Length);
        }

        /// <summary>
        /// Asks first for the classification fields in GroupMoreFetch. On a LINEERROR the read is
        /// repeated with only the basic fields, which leaves IsRevenue, AffectsGrossProfit,
        /// IsDeemedPositive, SortPosition and Nature null.
        /// </summary>
        public static async Task<List<Group>> ReadGroupsAsync(string company, TallyOptions o, string from, string to, CancellationToken ct = default)
        {
            string[] basic = { "NAME", "GUID", "PARENT", "_PRIMARYGROUP", "CLOSINGBALANCE" };
            string xml = await PostAsync(CollectionRequest("BH Groups", "Group", basic.Concat(GroupMoreFetch), company, null, null, from, to), o, ct);
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH Groups", "Group", basic, company, null, null, from, to), o, ct);
            return ParseGroups(xml);
        }

        /// <summary>
        /// Only a whole "Yes" or "No" counts, in any case and after trimming. Anything else,
        /// including blank or null, gives null.
        /// </summary>
        public static bool? YesNo(string raw)
        {
            string s = (raw ?? "").Trim();
            if (Regex.IsMatch(s, "^yes$", RegexOptions.IgnoreCase)) return true;
            if (Regex.IsMatch(s, "^no$", RegexOptions.IgnoreCase)) return false;
            return null;
        }

        /// <summary>
        /// A revenue group that is deemed positive is expenses, and one that is not is income. A
        /// non-revenue group that is deemed positive is assets, and one that is not is liabilities.
        /// If either flag is unknown the result is null.
        /// </summary>
        public static string NatureOf(bool? isRevenue, bool? deemedPositive)
        {
            if (!isRevenue.HasValue || !deemedPositive.HasValue) return null;
            if (isRevenue.Value) return deemedPositive.Value ? "expenses" : "income";
            return deemedPositive.Value ? "assets" : "liabilities";
        }

        /// <summary>
        /// Groups with an empty name are kept here, unlike companies and stock masters.
        /// </summary>
        public static List<Group> ParseGroups(string xml)
        {
            return ObjectsOf(xml, "GROUP").Select(g =>
            {
                bool? revenue = YesNo(g.ChildText("ISREVENUE"));
                bool? positive = YesNo(g.ChildText("ISDEEMEDPOSITIVE"));
                string sort = g.ChildText("SORTPOSITION").Trim();
                // A group with no _PRIMARYGROUP takes its own name as its primary group.
                // SortPosition is null when its text is not an integer.
                return new Group
                {
                    Guid = g.ChildText("GUID"),
                    Name = NameOf(g),
                    Parent = g.ChildText("PARENT"),
                    PrimaryGroup = First(g.ChildText("_PRIMARYGROUP"), NameOf(g)) ?? "",
                    ClosingBalance = Amount(g.ChildText("CLOSINGBALANCE")),
                    IsRevenue = revenue,
                    AffectsGrossProfit = YesNo(g.ChildText("AFFECTSGROSSPROFIT")),
                    IsDeemedPositive = positive,
                    SortPosition = int.TryParse(sort, NumberStyles.Integer, CultureInfo.InvariantCulture, out int position) ? position : (int?)null,
                    Nature = NatureOf(revenue, positive),
                };
            }).ToList();
        }

        /// <summary>The dated entry in force today, else the last one.</summary>
        private static XNode Current(IEnumerable<XNode> dated)
        {
            // Dates are compared as yyyymmdd text, which orders the same way as the dates
            // themselves.
            string today = Yyyymmdd(DateTime.Today);
            var entries = dated.Select(d => (node: d, from: d.ChildText("APPLICABLEFROM").Trim())).ToList();
            // Entries with no APPLICABLEFROM, or one on or before today, qualify, and the latest
            // of those wins. Blank dates sort first, so any dated entry that qualifies beats them.
            // Example with today 20240615: entries 20170701, 20230401 and 20991231 give 20230401.
            // If every entry lies in the future, the last in answer order is taken. An empty input
            // gives null.
            return entries.Where(x => x.from.Length == 0 || string.CompareOrdinal(x.from, today) <= 0)
                       .OrderBy(x => x.from, StringComparer.Ordinal).Select(x => x.node).LastOrDefault()
                ?? entries.Select(x => x.node).LastOrDefault();
        }

        /// <summary>
        /// Drops the trust flag from ReadLedgersCheckedAsync.
        /// </summary>
        public static async Task<List<Ledger>> ReadLedgersAsync(string company, TallyOptions o, string from, string to, CancellationToken ct = default)
        {
            return (await ReadLedgersCheckedAsync(company, o, from, to, ct)).Item1;
        }

        /// <summary>True if the answer is an export that Tally did not refuse.</summary>
        public static bool IsExportAnswer(string xml)
        {
            // Serves as the trust flag on reads. The answer must contain an ENVELOPE tag and no
            // LINEERROR, both checked ignoring case. Null counts as not an export.
            return xml != null
                && xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) < 0
                && xml.IndexOf("<ENVELOPE", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Tries up to four fetch lists, each a subset of the one before: all fields, then without
        /// HSNDETAILS.LIST, then without the GST fields, then LedgerFetch alone. Each step runs
        /// only if the answer before it held a LINEERROR, so a ledger read costs one to four
        /// requests. The flag tells whether the answer finally parsed was a clean export.
        /// </summary>
        public static async Task<(List<Ledger>, bool)> ReadLedgersCheckedAsync(string company, TallyOptions o, string from, string to, CancellationToken ct = default)
        {
            string xml = await PostAsync(CollectionRequest("BH Ledgers", "Ledger",
                LedgerFetch.Concat(LedgerDatedFetch).Concat(LedgerGstFetch).Concat(LedgerHsnFetch), company, null, null, from, to), o, ct);
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH Ledgers", "Ledger",
                    LedgerFetch.Concat(LedgerDatedFetch).Concat(LedgerGstFetch), company, null, null, from, to), o, ct);
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH Ledgers", "Ledger",
                    LedgerFetch.Concat(LedgerDatedFetch), company, null, null, from, to), o, ct);
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH Ledgers", "Ledger", LedgerFetch, company, null, null, from, to), o, ct);
            return (ParseLedgers(xml), IsExportAnswer(xml));
        }

        /// <summary>
        /// Each LEDGER object yields one Ledger. Empty names are not filtered here.
        /// </summary>
        public static List<Ledger> ParseLedgers(string xml)
        {
            List<XNode> nodes = ObjectsOf(xml, "LEDGER");
            // The Select with an index that follows pairs each Ledger with nodes[i]. This relies
            // on the first Select keeping count and order; a filter placed before it would attach
            // GST data from the wrong node.
            return nodes.Select(l =>
            {
                // Credit-period text such as "30 Days" yields 30. Zero or missing text gives a
                // null CreditDays.
                double creditDays = Quantity(l.ChildText("BILLCREDITPERIOD"));
                XNode mailing = Current(l.FindAll("LEDMAILINGDETAILS.LIST"));
                XNode gstReg = Current(l.FindAll("LEDGSTREGDETAILS.LIST"));
                // The address comes from the mailing details in force today when there are any,
                // else from the ledger's own ADDRESS.LIST. Each child line is trimmed and blank
                // lines are dropped.
                XNode addressList = mailing?.Child("ADDRESS.LIST") ?? l.Child("ADDRESS.LIST");
                List<string> lines = addressList != null
                    ? addressList.Children.Select(a => a.Text.Trim()).Where(t => t.Length > 0).ToList()
                    : new List<string>();
                // For GSTIN, state, pincode and mailing name, the dated details win over the flat
                // ledger fields, and the flat field is used when the dated one is missing or
                // empty. Phone is the mobile number when present, else the phone number.
                return new Ledger
                {
                    Guid = l.ChildText("GUID"),
                    Name = NameOf(l),
                    Parent = l.ChildText("PARENT"),
                    PrimaryGroup = First(l.ChildText("_PRIMARYGROUP"), l.ChildText("PARENT")) ?? "",
                    OpeningBalance = Amount(l.ChildText("OPENINGBALANCE")),
                    ClosingBalance = Amount(l.ChildText("CLOSINGBALANCE")),
                    Gstin = Nz(First(gstReg?.ChildText("GSTIN") ?? "", l.ChildText("PARTYGSTIN")) ?? ""),
                    State = Nz(First(mailing?.ChildText("STATE") ?? "", l.ChildText("LEDSTATENAME")) ?? ""),
                    Pincode = Nz(First(mailing?.ChildText("PINCODE") ?? "", l.ChildText("PINCODE")) ?? ""),
                    Email = Nz(l.ChildText("EMAIL")),
                    Phone = First(l.ChildText("LEDGERMOBILE"), l.ChildText("LEDGERPHONE")),
                    Contact = Nz(l.ChildText("LEDGERCONTACT")),
                    Address = Nz(string.Join(", ", lines)),
                    AddressLines = lines,
                    CreditDays = creditDays == 0 ? (double?)null : creditDays,
                    Pan = Nz(l.ChildText("INCOMETAXNUMBER")),
                    MailingName = Nz(First(mailing?.ChildText("MAILINGNAME") ?? "", l.ChildText("MAILINGNAME")) ?? ""),
                    MailingFrom = Nz(mailing?.ChildText("APPLICABLEFROM") ?? ""),
                    GstFrom = Nz(gstReg?.ChildText("APPLICABLEFROM") ?? ""),
                    GstRegistrationType = Nz(First(gstReg?.ChildText("GSTREGISTRATIONTYPE") ?? "", l.ChildText("GSTREGISTRATIONTYPE")) ?? ""),
                    BankName = Nz(l.ChildText("BANKNAME")),
                    Ifsc = Nz(l.ChildText("IFSCODE")),
                    AccountNumber = Nz(l.ChildText("ACCOUNTNUMBER")),
                    CostCentresOn = YesNo(l.ChildText("ISCOSTCENTRESON")),
                };
            }).Select((ledger, i) => LedgerGst(ledger, nodes[i])).ToList();
        }

        /// <summary>The GST duty head a tax ledger stands for, or null.</summary>
        public static string DutyHead(string raw)
        {
            // The tests run in order and the first hit wins, so a name containing "cess" is Cess
            // even if it also says integrated or central. The short forms match only as the whole
            // cleaned name: "CGST" gives Central Tax, while "Output CGST" gives null.
            string s = CleanName(raw).ToLowerInvariant();
            if (s.Length == 0) return null;
            if (s.Contains("cess")) return "Cess";
            if (s.Contains("integrated") || s == "igst") return "Integrated Tax";
            if (s.Contains("central") || s == "cgst") return "Central Tax";
            // Names containing "state", "ut tax" or "union", and the listed short forms, all give
            // State Tax.
            if (s.Contains("state") || s.Contains("ut tax") || s.Contains("union")
                || s == "sgst" || s == "utgst" || s == "sgst/utgst")
                return "State Tax";
            return null;
        }

        public static string Taxability(string raw)
        {
            // A case-insensitive match to one of the four known values returns the canonical
            // spelling, so "taxable" gives "Taxable".
            string t = CleanName(raw);
            string known = Taxabilities.FirstOrDefault(x => string.Equals(x, t, StringComparison.OrdinalIgnoreCase));
            if (known != null) return known;
            // Looser forms are also accepted: "Non GST" and "nongst" give Non-GST, and any text
            // starting with "nil" gives Nil Rated. Everything else, including blank, is null.
            if (Regex.IsMatch(t, @"^non[\s-]*gst$", RegexOptions.IgnoreCase)) return "Non-GST";
            if (Regex.IsMatch(t, "^nil", RegexOptions.IgnoreCase)) return "Nil Rated";
            return null;
        }

        private static double? Num(string raw)
        {
            // A trailing percent sign and the spaces around it are removed, so "18 %" gives 18.
            // Blank or unparsable text gives null rather than 0.
            string s = (raw ?? "").Trim().TrimEnd('%').Trim();
            if (s.Length > 0 && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) return value;
            return null;
        }

        /// <summary>The GST rate of a set of rate details: IGST if set, else CGST + SGST.</summary>
        public static double? RateOf(IEnumerable<XNode> rateDetails)
        {
            // Each head keeps the rate of the last detail row that names it. Rows without a
            // numeric rate, and cess rows, are skipped.
            double? igst = null, cgst = null, sgst = null;
            foreach (XNode r in rateDetails)
            {
                string head = r.ChildText("GSTRATEDUTYHEAD").ToLowerInvariant();
                double? rate = Num(r.ChildText("GSTRATE"));
                if (!rate.HasValue || head.Contains("cess")) continue;
                // The integrated-tax test comes first, and "state" is tried last.
                if (head.Contains("igst") || head.Contains("integrated")) igst = rate;
                else if (head.Contains("cgst") || head.Contains("central")) cgst = rate;
                else if (head.Contains("sgst") || head.Contains("utgst") || head.Contains("state")) sgst = rate;
            }
            // A positive IGST rate wins. Otherwise CGST and SGST are added, with a missing one
            // counted as zero, so IGST 0, CGST 9 and SGST 9 give 18. With neither split head
            // present, the IGST value is returned as it is, 0 or null.
            if (igst > 0) return igst;
            if (cgst.HasValue || sgst.HasValue) return cgst.GetValueOrDefault() + sgst.GetValueOrDefault();
            return igst;
        }

        /// <summary>
        /// Fills the GST, country, SEZ and HSN fields on a Ledger from ParseLedgers, and returns
        /// that same instance.
        /// </summary>
        private static Ledger LedgerGst(Ledger l, XNode x)
        {
            l.GstDutyHead = DutyHead(x.ChildText("GSTDUTYHEAD"));
            XNode gst = Current(x.FindAll("GSTDETAILS.LIST"));
            // A ledger whose GSTDUTYHEAD maps to a duty head takes its rate from
            // RATEOFTAXCALCULATION. Any other ledger takes the rate from its GST details in force
            // today, or null if it has none.
            l.GstRate = l.GstDutyHead != null
                ? Num(x.ChildText("RATEOFTAXCALCULATION"))
                : gst == null ? null : RateOf(gst.FindAll("RATEDETAILS.LIST"));
            // Taxability is read only from the current GST details; without them it stays null.
            l.GstTaxability = Taxability(gst?.ChildText("TAXABILITY"));
            string supply = CleanName(x.ChildText("GSTTYPEOFSUPPLY"));
            // Only "Goods", "Service" or "Services", in any case, are recognised.
            l.GstSupplyType = Regex.IsMatch(supply, "^goods$", RegexOptions.IgnoreCase) ? "Goods"
                : Regex.IsMatch(supply, "^services?$", RegexOptions.IgnoreCase) ? "Services" : null;
            XNode mailing = Current(x.FindAll("LEDMAILINGDETAILS.LIST"));
            // Country comes from the current mailing details first, then from the residence field,
            // then from the country name field.
            l.Country = Nz(First(mailing?.ChildText("COUNTRY") ?? "", x.ChildText("COUNTRYOFRESIDENCE"), x.ChildText("COUNTRYNAME")) ?? "");
            // SEZ is looked for on the registration details in force today, or on the ledger
            // itself when there are none. A hit is either a child whose tag mentions SEZ with a
            // Yes value, or a PARTYTYPE or REGISTRATIONTYPE child whose text holds the word SEZ.
            bool sez = (Current(x.FindAll("LEDGSTREGDETAILS.LIST")) ?? x).Children.Any(c =>
                Regex.IsMatch(c.Name, "SEZ", RegexOptions.IgnoreCase) && YesNo(c.Text) == true
                || Regex.IsMatch(c.Name, "PARTYTYPE|REGISTRATIONTYPE", RegexOptions.IgnoreCase) && Regex.IsMatch(c.Text, @"\bSEZ\b", RegexOptions.IgnoreCase));
            // IsSez is true on a hit. It is false only when there is a GSTIN or a registration
            // type to judge by, and null when there is neither.
            l.IsSez = sez ? true : l.Gstin == null && l.GstRegistrationType == null ? (bool?)null : false;
            XNode hsn = Current(x.FindAll("HSNDETAILS.LIST"));
            // The code is the first non-empty of these: the current HSN details, the current GST
            // details, the ledger's own HSNCODE, and the last non-blank HSNCODE found under it.
            // Hsn then normalises it, and Nz turns a rejected code into null.
            l.Hsn = Nz(Hsn(First(hsn?.ChildText("HSNCODE") ?? "", gst?.ChildText("HSNCODE") ?? "", x.ChildText("HSNCODE"),
                x.FindAll("HSNCODE").Select(h => h.Text).LastOrDefault(t => t.Trim().Length > 0) ?? "")));
            // A description is kept only alongside a valid code. It is the first non-empty of five
            // fields across the HSN and GST details.
            l.HsnDescription = l.Hsn == null ? null : Nz(CleanName(First(hsn?.ChildText("HSN") ?? "", hsn?.ChildText("HSNDESCRIPTION") ?? "",
                gst?.ChildText("HSN") ?? "", gst?.ChildText("HSNDESCRIPTION") ?? "", gst?.ChildText("HSNMASTERNAME") ?? "")));
            return l;
        }

        /// <summary>An HSN/SAC code without spaces, or "" if it is not one.</summary>
        public static string Hsn(string raw)
        {
            // All whitespace is removed after cleaning, and 2 to 12 letters or digits are then
            // required. So "9983 11" gives "998311", while "9" or "99.83" give "".
            string s = Regex.Replace(CleanName(raw), @"\s+", "");
            return Regex.IsMatch(s, "^[0-9A-Za-z]{2,12}$") ? s : "";
        }

        /// <summary>
        /// Drops the trust flag from ReadStockItemsCheckedAsync.
        /// </summary>
        public static async Task<List<StockItem>> ReadStockItemsAsync(string company, TallyOptions o, CancellationToken ct = default, string from = null, string to = null)
        {
            return (await ReadStockItemsCheckedAsync(company, o, ct, from, to)).Item1;
        }

        /// <summary>
        /// The first request carries the extra fields and the date range.
        /// </summary>
        public static async Task<(List<StockItem>, bool)> ReadStockItemsCheckedAsync(string company, TallyOptions o, CancellationToken ct = default, string from = null, string to = null)
        {
            string xml = await PostAsync(CollectionRequest("BH Stock Items", "StockItem", StockFetch.Concat(StockMoreFetch), company, null, null, from, to), o, ct);
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // The fallback sends only the company, without from and to. Items read this way
                // keep AltRead false and lack every field that only StockMoreFetch asks for.
                string basic = await PostAsync(CollectionRequest("BH Stock Items", "StockItem", StockFetch, company), o, ct);
                return (ParseStockItems(basic), IsExportAnswer(basic));
            }
            List<StockItem> items = ParseStockItems(xml);
            // AltRead lets callers tell an item read with ADDITIONALUNITS, DENOMINATOR and
            // CONVERSION from one read without them.
            foreach (StockItem item in items) item.AltRead = true;
            return (items, IsExportAnswer(xml));
        }

        /// <summary>
        /// Every STOCKITEM object is shaped, including ones with an empty name.
        /// </summary>
        public static List<StockItem> ParseStockItems(string xml)
        {
            return ObjectsOf(xml, "STOCKITEM").Select(s => ParseStockItem(s)).ToList();
        }

        /// <summary>
        /// Dated HSN and GST details are resolved by Current to the entry in force today before any
        /// field is read.
        /// </summary>
        private static StockItem ParseStockItem(XNode s)
        {
            XNode hsn = Current(s.FindAll("HSNDETAILS.LIST"));
            // The HSN code is taken from the current HSN details, then _HSNCODE, then the last
            // non-empty HSNCODE anywhere in the item. It is not passed through Hsn, and an absent
            // code is "" rather than null.
            string code = First(hsn?.ChildText("HSNCODE") ?? "", s.ChildText("_HSNCODE"),
                s.FindAll("HSNCODE").Select(x => x.Text).LastOrDefault(t => t.Length > 0) ?? "") ?? "";
            XNode gst = Current(s.FindAll("GSTDETAILS.LIST"));
            bool IsIgst(XNode r) => Regex.IsMatch(r.ChildText("GSTRATEDUTYHEAD"), "integrated|igst", RegexOptions.IgnoreCase);
            // Only an integrated-tax rate row is used. It is searched in the current GST details,
            // or in the whole item when there are none, and the item-wide search runs again if the
            // first finds nothing. The last matching row wins.
            XNode igst = (gst ?? s).FindAll("RATEDETAILS.LIST").LastOrDefault(IsIgst) ?? s.FindAll("RATEDETAILS.LIST").LastOrDefault(IsIgst);
            string rate = igst?.ChildText("GSTRATE") ?? "";
            double price = Quantity(s.ChildText("STANDARDPRICE"));
            // Every NAME under any NAME.LIST counts as a name. Aliases keeps those that differ
            // from the main name ignoring case, with exact duplicates removed.
            var names = s.FindAll("NAME.LIST").SelectMany(n => n.FindAll("NAME")).Select(n => CleanName(n.Text)).Where(n => n.Length > 0).ToList();
            string name = NameOf(s);
            // The last MRPRATE whose leading number is not zero is the MRP. If there is none the
            // result is 0, which is stored as null.
            double mrp = s.FindAll("MRPRATE").Select(m => Quantity(m.Text)).LastOrDefault(v => v != 0);
            double? gstRate = null;
            // The IGST rate text is parsed with the invariant culture. Empty or unparsable text
            // leaves GstRate null.
            if (rate.Length != 0 && double.TryParse(rate, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed)) gstRate = parsed;
            // Qty and Value return null when the tag is blank, so a closing figure that was not
            // sent differs from one that is zero. The opening figures give 0 in both cases.
            double? Qty(string tag)
            {
                string t = s.ChildText(tag);
                return t.Trim().Length != 0 ? Quantity(t) : (double?)null;
            }
            double? Value(string tag)
            {
                string t = s.ChildText(tag);
                return t.Trim().Length != 0 ? Amount(t) : (double?)null;
            }
            var item = new StockItem
            {
                Guid = s.ChildText("GUID"),
                Name = name,
                Group = Nz(s.ChildText("PARENT")),
                Unit = Nz(s.ChildText("BASEUNITS")),
                OpeningQty = Quantity(s.ChildText("OPENINGBALANCE")),
                OpeningValue = Amount(s.ChildText("OPENINGVALUE")),
                StandardPrice = price == 0 ? (double?)null : price,
                Hsn = code,
                GstRate = gstRate,
                Category = Nz(CleanName(s.ChildText("CATEGORY"))),
                Aliases = names.Where(n => !string.Equals(n, name, StringComparison.OrdinalIgnoreCase)).Distinct().ToList(),
                Description = Nz(s.ChildText("DESCRIPTION").Trim()),
                ClosingQty = Qty("CLOSINGBALANCE"),
                ClosingValue = Value("CLOSINGVALUE"),
                ClosingRate = Qty("CLOSINGRATE"),
                Mrp = mrp == 0 ? (double?)null : mrp,
                HsnFrom = Nz(hsn?.ChildText("APPLICABLEFROM") ?? ""),
                GstFrom = Nz(gst?.ChildText("APPLICABLEFROM") ?? ""),
            };
            // An item without a usable alternate unit is returned with its three alternate-unit
            // fields unset.
            var alt = AltUnitOf(s, item.Unit);
            if (!alt.HasValue) return item;
            return With(item, alt.Value.Item1, alt.Value.Item2, alt.Value.Item3);
        }

        /// <summary>
        /// Sets the alternate-unit fields on the same instance and returns it, so ParseStockItem
        /// can end in a single expression.
        /// </summary>
        private static StockItem With(StockItem i, string alt, double den, double conv)
        {
            i.AltUnit = alt;
            i.Denominator = den;
            i.Conversion = conv;
            return i;
        }

        /// <summary>
        /// Blank text, "Not Applicable" in any spacing and case, and a unit equal to the base unit
        /// ignoring case all mean there is no alternate unit, so null is returned.
        /// </summary>
        public static (string, double, double)? AltUnitOf(XNode s, string baseUnit)
        {
            string alt = CleanName(s.ChildText("ADDITIONALUNITS"));
            if (alt.Length == 0 || Regex.IsMatch(alt, @"not\s*applicable", RegexOptions.IgnoreCase)
                || string.Equals(alt, (baseUnit ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                return null;
            double denominator = Quantity(s.ChildText("DENOMINATOR"));
            double conversion = Quantity(s.ChildText("CONVERSION"));
            // A missing or non-positive DENOMINATOR also gives null. A non-positive CONVERSION is
            // replaced by 1.
            if (denominator <= 0) return null;
            return (alt, conversion > 0 ? conversion : 1, denominator);
        }

        /// <summary>
        /// Drops the trust flag from ReadStockMastersCheckedAsync.
        /// </summary>
        public static async Task<List<StockMaster>> ReadStockMastersAsync(string company, string type, TallyOptions o, CancellationToken ct = default)
        {
            return (await ReadStockMastersCheckedAsync(company, type, o, ct)).Item1;
        }

        /// <summary>
        /// type is used as the collection type, and upper-cased as the tag of the objects read
        /// back.
        /// </summary>
        public static async Task<(List<StockMaster>, bool)> ReadStockMastersCheckedAsync(string company, string type, TallyOptions o, CancellationToken ct = default)
        {
            // Unit also asks for GSTREPUOM, and CostCentre also asks for CATEGORY. Every other
            // type gets only the name and parent.
            string[] fetch = type == "Unit" ? new[] { "NAME", "PARENT", "GSTREPUOM" }
                : type == "CostCentre" ? new[] { "NAME", "PARENT", "CATEGORY" }
                : new[] { "NAME", "PARENT" };
            string xml = await PostAsync(CollectionRequest("BH " + type, type, fetch, company), o, ct);
            // Only Unit has a fallback: on a LINEERROR it is read again without GSTREPUOM, which
            // leaves Uqc null.
            if (type == "Unit" && xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH " + type, type, new[] { "NAME", "PARENT" }, company), o, ct);
            return (ParseStockMasters(xml, type), IsExportAnswer(xml));
        }

        /// <summary>
        /// Objects are matched by the upper-cased type, so "CostCentre" reads COSTCENTRE elements.
        /// Names that clean to empty are dropped.
        /// </summary>
        public static List<StockMaster> ParseStockMasters(string xml, string type)
        {
            return ObjectsOf(xml, type.ToUpperInvariant()).Select(x => new StockMaster
            {
                Name = NameOf(x),
                Parent = Nz(CleanName(x.ChildText("PARENT"))),
                Uqc = type == "Unit" ? Nz(CleanName(x.ChildText("GSTREPUOM"))) : null,
                Category = type == "CostCentre" ? Nz(CleanName(x.ChildText("CATEGORY"))) : null,
            }).Where(x => x.Name.Length > 0).ToList();
        }

        /// <summary>
        /// In this flat report, each bill's BILLFIXED element is followed by sibling elements that
        /// hold its due date and closing amount. Party names are looked up by NameKey in
        /// ledgerGuidByName to attach the ledger GUID.
        /// </summary>
        public static List<Bill> BillsFromReport(string xml, string side, IReadOnlyDictionary<string, string> ledgerGuidByName)
        {
            XNode root = TallyXml.Parse(xml);
            List<XNode> fixeds = root.FindAll("BILLFIXED");
            // Having no BILLFIXED means no bills only when the answer has no "BILL" text anywhere,
            // in any case. Otherwise the shape is unknown, and the read stops with an exception
            // instead of returning a partial list.
            if (fixeds.Count == 0 && Regex.IsMatch(xml, "BILL", RegexOptions.IgnoreCase))
                throw new InvalidDataException("Tally's " + side + " report came back in a shape this connector does not know. Nothing was uploaded — please send us the file made by running with --dump.");
            var bills = new List<Bill>();
            for (int i = 0; i < fixeds.Count; i++)
            {
                XNode bill = fixeds[i];
                // The elements between this BILLFIXED and the next one belong to this bill.
                XNode after = SiblingsAfter(root, bill);
                string party = bill.ChildText("BILLPARTY");
                // A bill with no reference is named by its 1-based position in the report, such as
                // "bill-3".
                string reference = First(bill.ChildText("BILLREF"), $"bill-{i + 1}");
                string date = IsoDate(bill.ChildText("BILLDATE"));
                ledgerGuidByName.TryGetValue(NameKey(party), out string partyGuid);
                // The GUID joins the party's ledger GUID, or the party's name when none is found,
                // with the reference, and is cut to 80 characters. Party GUID "abc" with reference
                // "INV/7" gives "bill:abc:INV/7". Two bills with the same party and reference, or
                // whose keys agree in the first 80 characters, get the same GUID.
                string guid = "bill:" + (partyGuid ?? party) + ":" + reference;
                if (guid.Length > 80) guid = guid.Substring(0, 80);
                // Amount is BILLCL read through Amount, so a Dr balance is negative.
                bills.Add(new Bill
                {
                    Guid = guid,
                    Name = reference,
                    BillNo = reference,
                    Party = party,
                    PartyGuid = partyGuid,
                    BillDate = date,
                    DueDate = IsoDate(after.ChildText("BILLDUE")),
                    Amount = Amount(after.ChildText("BILLCL")),
                });
            }
            return bills;
        }

        /// <summary>The siblings that follow <paramref name="node"/> up to the next BILLFIXED.</summary>
        private static XNode SiblingsAfter(XNode root, XNode node)
        {
            // Search walks the tree depth-first until it finds the node whose Children list
            // contains node, and then stops.
            XNode found = null;
            bool Search(XNode n)
            {
                int at = n.Children.IndexOf(node);
                if (at < 0) return n.Children.Any(Search);
                // The result is a synthetic #sib node whose children are the nodes that follow, so
                // ChildText can be used on it as on any element.
                var siblings = new XNode { Name = "#sib" };
                for (int i = at + 1; i < n.Children.Count && n.Children[i].Name != "BILLFIXED"; i++)
                    siblings.Children.Add(n.Children[i]);
                found = siblings;
                return true;
            }
            Search(root);
            // When node is not found, an empty #sib node comes back, so the caller reads a null
            // due date and a zero amount rather than a null node.
            return found ?? new XNode { Name = "#sib" };
        }

        /// <summary>
        /// Reads the receivable report, then the payable one, and returns their bills in that
        /// order. An unknown report shape in either one throws, and nothing is returned.
        /// </summary>
        public static async Task<List<Bill>> ReadBillsAsync(string company, IReadOnlyDictionary<string, string> ledgerGuidByName, TallyOptions o, Action<string, string> raw = null, CancellationToken ct = default)
        {
            var outList = new List<Bill>();
            foreach (string id in new[] { "Bills Receivable", "Bills Payable" })
            {
                string xml = await PostAsync(ReportRequest(id, company), o, ct);
                // The answer is handed to raw before parsing, so it is still captured when
                // BillsFromReport throws.
                raw?.Invoke(id, xml);
                outList.AddRange(BillsFromReport(xml, id, ledgerGuidByName));
            }
            return outList;
        }

        /// <summary>
        /// Returns the first word after the leading number. "12 Nos" gives "Nos", and "5 Box = 60
        /// Nos" gives "Box" because the match stops at a space or '='. Text without both a number
        /// and a unit gives null.
        /// </summary>
        public static string UnitOf(string qty)
        {
            Match m = UnitRe.Match(qty ?? "");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// Matches by prefix on the cleaned, lower-cased text, so "Regular - SEZ" gives "Regular".
        /// Unknown or blank text gives null.
        /// </summary>
        public static string RegistrationType(string raw)
        {
            string s = CleanName(raw).ToLowerInvariant();
            if (s.Length == 0) return null;
            if (s.StartsWith("regular")) return "Regular";
            if (s.StartsWith("composition")) return "Composition";
            if (s.StartsWith("consumer")) return "Consumer";
            if (s.StartsWith("unregistered")) return "Unregistered";
            if (s.StartsWith("unknown")) return "Unknown";
            return null;
        }

        /// <summary>
        /// Builds one GST line for every stock entry, and one for each non-party ledger entry that
        /// carries GST data.
        /// </summary>
        private static List<GstLine> GstLinesOf(IEnumerable<XNode> stockEntries, IEnumerable<XNode> ledgerEntries)
        {
            // Taxable is the absolute amount, so the entry's sign is dropped. Rate is computed
            // only when rate details exist.
            GstLine Line(XNode l) => new GstLine
            {
                Hsn = Nz(CleanName(l.ChildText("GSTHSNNAME"))),
                Desc = Nz(CleanName(l.ChildText("GSTHSNDESCRIPTION"))),
                Taxable = Math.Abs(Amount(l.ChildText("AMOUNT"))),
                Rate = l.FindAll("RATEDETAILS.LIST").Count > 0 ? RateOf(l.FindAll("RATEDETAILS.LIST")) : null,
                Taxability = Taxability(l.ChildText("GSTOVRDNTAXABILITY")),
                ReverseCharge = YesNo(l.ChildText("GSTOVRDNISREVCHARGEAPPL")),
            };
            var lines = new List<GstLine>();
            foreach (XNode e in stockEntries)
            {
                GstLine line = Line(e);
                // The quantity here prefers the billed quantity, while ShapeVoucher's stock lines
                // prefer the actual quantity.
                string qty = First(e.ChildText("BILLEDQTY"), e.ChildText("ACTUALQTY"));
                line.Item = CleanName(e.ChildText("STOCKITEMNAME"));
                line.Qty = qty == null ? (double?)null : Math.Abs(Quantity(qty));
                line.Unit = UnitOf(qty);
                lines.Add(line);
            }
            foreach (XNode e in ledgerEntries)
            {
                if (YesNo(e.ChildText("ISPARTYLEDGER")) == true) continue;
                // To count, a ledger entry needs rate details, a taxability override or an HSN
                // name. Party lines are skipped first.
                if (e.Child("RATEDETAILS.LIST") == null && e.ChildText("GSTOVRDNTAXABILITY").Length == 0 && e.ChildText("GSTHSNNAME").Length == 0) continue;
                GstLine line = Line(e);
                line.Ledger = CleanName(e.ChildText("LEDGERNAME"));
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Turns one VOUCHER node into a Voucher with its ledger lines, stock lines, GST lines,
        /// e-invoice and e-way bill data. Both the monthly reads and the single-voucher read use
        /// it.
        /// </summary>
        public static Voucher ShapeVoucher(XNode v)
        {
            List<XNode> allLedger = v.FindAll("ALLLEDGERENTRIES.LIST");
            // The ALL lists are used when present, else the plain lists, never both, so no entry
            // is counted twice. Entries without a ledger name are dropped.
            IEnumerable<XNode> entries = (allLedger.Count > 0 ? allLedger : v.FindAll("LEDGERENTRIES.LIST"))
                .Where(e => e.ChildText("LEDGERNAME").Length > 0);
            // Only bill allocations that have a BILLTYPE are kept. The bank allocation is the
            // first one with a banker's date, an instrument number or a transaction type, else
            // null. The instrument date falls back to the allocation's DATE.
            List<VoucherLine> lines = entries.Select(e => new VoucherLine
            {
                Ledger = CleanName(e.ChildText("LEDGERNAME")),
                Amount = Amount(e.ChildText("AMOUNT")),
                Party = Regex.IsMatch(e.ChildText("ISPARTYLEDGER"), "^yes$", RegexOptions.IgnoreCase),
                Bills = e.FindAll("BILLALLOCATIONS.LIST").Where(b => b.ChildText("BILLTYPE").Length > 0)
                    .Select(b => new BillAllocation
                    {
                        Name = CleanName(b.ChildText("NAME")),
                        Type = b.ChildText("BILLTYPE"),
                        Amount = Amount(b.ChildText("AMOUNT")),
                    }).ToList(),
                Bank = e.FindAll("BANKALLOCATIONS.LIST").Select(b => new BankAllocation
                {
                    BankersDate = IsoDate(b.ChildText("BANKERSDATE")),
                    InstrumentDate = IsoDate(b.ChildText("INSTRUMENTDATE")) ?? IsoDate(b.ChildText("DATE")),
                    InstrumentNo = Nz(CleanName(b.ChildText("INSTRUMENTNUMBER"))),
                    Type = Nz(CleanName(b.ChildText("TRANSACTIONTYPE"))),
                }).FirstOrDefault(b => b.BankersDate != null || b.InstrumentNo != null || b.Type != null),
            }).ToList();

            // Stock entries follow the same rule, using the ALL list when present and the plain
            // list otherwise. Entries without an item name are skipped.
            List<XNode> allInventory = v.FindAll("ALLINVENTORYENTRIES.LIST");
            List<XNode> stockEntries = (allInventory.Count > 0 ? allInventory : v.FindAll("INVENTORYENTRIES.LIST"))
                .Where(e => e.ChildText("STOCKITEMNAME").Length > 0).ToList();
            // A stock line's ledger is the first accounting allocation's ledger, else a LEDGERNAME
            // on the entry itself.
            List<StockLine> stock = stockEntries.Select(e => new StockLine
            {
                Item = CleanName(e.ChildText("STOCKITEMNAME")),
                Qty = Quantity(First(e.ChildText("ACTUALQTY"), e.ChildText("BILLEDQTY"))),
                Rate = Quantity(e.ChildText("RATE")),
                Amount = Amount(e.ChildText("AMOUNT")),
                Discount = Quantity(e.ChildText("DISCOUNT")),
                Ledger = Nz(CleanName((e.FindAll("ACCOUNTINGALLOCATIONS.LIST").FirstOrDefault() ?? e).ChildText("LEDGERNAME"))),
            }).ToList();

            // The narration is cut to its first 500 characters.
            string narration = v.ChildText("NARRATION");
            if (narration.Length > 500) narration = narration.Substring(0, 500);

            EInvoice einvoice = null;
            // E-invoice data is attached only when an IRN is present. An acknowledgement date that
            // IsoDate cannot read is kept as raw text. Cancelled is true or null, never false.
            string irn = CleanName(v.ChildText("IRN"));
            if (irn.Length > 0)
            {
                einvoice = new EInvoice
                {
                    Irn = irn,
                    AckNo = Nz(CleanName(v.ChildText("IRNACKNO"))),
                    AckDate = IsoDate(v.ChildText("IRNACKDATE")) ?? Nz(v.ChildText("IRNACKDATE")),
                    SignedQr = Nz(v.ChildText("IRNQRCODE").Trim()),
                    Cancelled = Regex.IsMatch(v.ChildText("IRNCANCELLED"), "^yes$", RegexOptions.IgnoreCase) ? true : (bool?)null,
                };
            }

            // The first e-way bill list with a non-blank BILLNUMBER is used. F is called only
            // after the null check below, and returns the first non-blank text of a tag under that
            // list, or "".
            XNode ew = v.FindAll("EWAYBILLDETAILS.LIST").FirstOrDefault(e => e.FindAll("BILLNUMBER").Any(b => b.Text.Trim().Length > 0));
            string F(string tag) => ew.FindAll(tag).Select(x => x.Text.Trim()).FirstOrDefault(t => t.Length > 0) ?? "";
            EWayBill ewayBill = null;
            if (ew != null)
            {
                ewayBill = new EWayBill
                {
                    Number = F("BILLNUMBER"),
                    Date = IsoDate(F("BILLDATE")) ?? Nz(F("BILLDATE")),
                    ValidUpto = IsoDate(F("VALIDUPTO")) ?? Nz(F("VALIDUPTO")),
                    Vehicle = Nz(F("VEHICLENUMBER")),
                    Transporter = Nz(F("TRANSPORTERNAME")),
                    Mode = Nz(F("TRANSPORTMODE")),
                    Distance = Nz(F("DISTANCE")),
                };
            }

            List<GstLine> gstLines = GstLinesOf(stockEntries, entries);
            // Reverse charge gathers the two voucher flags and every GST line's flag. Any Yes
            // makes it true, else any No makes it false, else it is null.
            List<bool?> reverse = new[] { YesNo(v.ChildText("ISREVERSECHARGEAPPLICABLE")), YesNo(v.ChildText("ISGSTREVERSECHARGE")) }
                .Concat(gstLines.Select(g => g.ReverseCharge)).ToList();
            // The original invoice number and date are found by tag pattern, for example
            // ORIGINALINVOICENO and ORIGINALINVOICEDATE, taking the first direct child that has
            // text.
            string originalNo = v.Children.FirstOrDefault(c =>
                Regex.IsMatch(c.Name, @"^ORIG\w*INV\w*(NO|NUMBER)$", RegexOptions.IgnoreCase) && c.Text.Trim().Length > 0)?.Text;
            string originalDate = v.Children.FirstOrDefault(c =>
                Regex.IsMatch(c.Name, @"^ORIG\w*INV\w*DATE$", RegexOptions.IgnoreCase) && c.Text.Trim().Length > 0)?.Text;

            // Guid falls back to the REMOTEID attribute and Type to the VCHTYPE attribute.
            // GstLines is null rather than empty when no line was found, and AlterId is null
            // unless it parses as an integer.
            return new Voucher
            {
                AlterId = long.TryParse(v.ChildText("ALTERID").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long alterId) ? alterId : (long?)null,
                PartyGstin = Nz(CleanName(v.ChildText("PARTYGSTIN")).ToUpperInvariant()),
                GstRegistrationType = RegistrationType(v.ChildText("GSTREGISTRATIONTYPE")),
                StateName = Nz(CleanName(v.ChildText("STATENAME"))),
                Country = Nz(CleanName(v.ChildText("COUNTRYOFRESIDENCE"))),
                IsReverseCharge = reverse.Any(x => x == true) ? true : reverse.Any(x => x == false) ? false : (bool?)null,
                PortCode = Nz(CleanName(v.ChildText("PORTCODE"))),
                ShippingBillNo = Nz(CleanName(v.ChildText("SHIPPINGBILLNO"))),
                ShippingBillDate = IsoDate(v.ChildText("SHIPPINGBILLDATE")),
                OriginalInvoiceNo = Nz(CleanName(originalNo)),
                OriginalInvoiceDate = IsoDate(originalDate),
                GstLines = gstLines.Count > 0 ? gstLines : null,
                Guid = First(v.ChildText("GUID"), v.Attr("REMOTEID")) ?? "",
                Date = IsoDate(v.ChildText("DATE")),
                Number = CleanName(v.ChildText("VOUCHERNUMBER")),
                Type = CleanName(First(v.ChildText("VOUCHERTYPENAME"), v.Attr("VCHTYPE"))),
                Party = Nz(CleanName(v.ChildText("PARTYLEDGERNAME"))),
                Narration = Nz(narration),
                Reference = Nz(CleanName(v.ChildText("REFERENCE"))),
                PlaceOfSupply = Nz(CleanName(v.ChildText("PLACEOFSUPPLY"))),
                IsInvoice = Regex.IsMatch(v.ChildText("ISINVOICE"), "^yes$", RegexOptions.IgnoreCase),
                Amount = Amount(v.ChildText("AMOUNT")),
                Lines = lines,
                Stock = stock,
                EInvoice = einvoice,
                EWayBill = ewayBill,
            };
        }

        /// <summary>The calendar months between two ISO dates, as yyyymmdd ranges clipped to them.</summary>
        public static List<(string, string)> MonthsBetween(string fromIso, string toIso)
        {
            // ParseExact throws FormatException unless both dates are exactly yyyy-MM-dd. A start
            // after the end gives an empty list.
            var months = new List<(string, string)>();
            DateTime start = DateTime.ParseExact(fromIso, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(toIso, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            while (start <= end)
            {
                // Example: 2024-01-15 to 2024-03-10 gives 20240115-20240131, 20240201-20240229 and
                // 20240301-20240310.
                var monthEnd = new DateTime(start.Year, start.Month, DateTime.DaysInMonth(start.Year, start.Month));
                months.Add((Yyyymmdd(start), Yyyymmdd(monthEnd < end ? monthEnd : end)));
                // Every range after the first starts on the 1st of its month.
                start = new DateTime(start.Year, start.Month, 1).AddMonths(1);
            }
            return months;
        }

        /// <summary>One voucher by GUID on its day: its master id, raw node and shape; null if not found.</summary>
        public static async Task<(string, XNode, Voucher)?> ReadVoucherAsync(string company, string guid, string isoDate, TallyOptions o, CancellationToken ct = default)
        {
            // The ISO day becomes yyyymmdd and is used as both ends of the range.
            string day = isoDate.Replace("-", "");
            // Double quotes are stripped from the GUID so the value cannot end the formula's
            // quoted string early. The 60-second deadline is set on a copy of the options.
            string xml = await PostAsync(CollectionRequest("BH Voucher", "Voucher",
                VoucherFetch.Concat(new[] { "MASTERID", "ALTERID", "CATEGORYALLOCATIONS.LIST" }), company, null,
                new[] { new Filter("BHThis", "$GUID = \"" + guid.Replace("\"", "") + "\"") }, day, day), o with { TimeoutMs = 60000 }, ct);
            // The answer is checked again on this side by GUID or REMOTEID, ignoring case, and the
            // first match is taken.
            XNode node = ObjectsOf(xml, "VOUCHER").FirstOrDefault(v =>
                string.Equals(First(v.ChildText("GUID"), v.Attr("REMOTEID")), guid, StringComparison.OrdinalIgnoreCase));
            if (node == null) return null;
            // Returns the trimmed MASTERID, the raw node and its shaped form.
            return (node.ChildText("MASTERID").Trim(), node, ShapeVoucher(node));
        }

        /// <summary>Each voucher type's reserved base type, found by walking up its parents.</summary>
        public static Dictionary<string, string> BaseTypes(IEnumerable<StockMaster> voucherTypes)
        {
            // Each reserved type maps to itself, keyed by NameKey.
            var reserved = ReservedVoucherTypes.ToDictionary(x => NameKey(x), x => x);
            var parents = new Dictionary<string, string>();
            // Parent links are keyed by NameKey, so a later voucher type with the same key
            // replaces an earlier one.
            foreach (StockMaster t in voucherTypes) parents[NameKey(t.Name)] = t.Parent;
            var result = new Dictionary<string, string>();
            // Reserved names are walked as well, so each of them always maps to itself.
            foreach (string name in voucherTypes.Select(x => x.Name).Concat(ReservedVoucherTypes))
            {
                string key = NameKey(name);
                // The walk takes at most 20 steps, which ends a loop of types that are parents of
                // each other. Example: "Retail" with parent "GST Sales", whose parent is "Sales",
                // maps to "Sales" on the third step.
                for (int i = 0; i < 20 && key.Length > 0; i++)
                {
                    if (reserved.TryGetValue(key, out string baseType))
                    {
                        result[NameKey(name)] = baseType;
                        break;
                    }
                    // A type whose chain ends without reaching a reserved name is left out of the
                    // result.
                    if (!parents.TryGetValue(key, out string parent) || parent == null) break;
                    key = NameKey(parent);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads vouchers month by month over the ISO range and hands each month to onMonth,
        /// awaiting it before the next request. Returns the number of live vouchers passed on.
        /// baseTypes, keyed by NameKey, fills BaseType.
        /// </summary>
        public static async Task<int> ReadVouchersAsync(string company, string fromIso, string toIso, TallyOptions o, Func<MonthRead, Task> onMonth,
            Action<string, string> raw = null, CancellationToken ct = default, IReadOnlyDictionary<string, string> baseTypes = null)
        {
            int total = 0;
            bool sawEInvoice = false;
            bool sawNote = false;
            // Shared across months: once the GST fields are refused, every later month is read
            // without them.
            bool gstFetch = true;
            foreach (var (from, to) in MonthsBetween(fromIso, toIso))
            {
                string xml = "";
                // At most two sends per month. The second happens only when the first used the GST
                // fields and drew a LINEERROR, and the loop then ends because gstFetch is false.
                for (int attempt = 0; attempt < 2; attempt++)
                {
                    // BHLive drops optional vouchers on the server side, and each send has a
                    // five-minute deadline.
                    xml = await PostAsync(CollectionRequest("BH Vouchers", "Voucher", gstFetch ? VoucherFetch.Concat(VoucherGstFetch) : VoucherFetch, company, null,
                        new[] { new Filter("BHLive", "NOT $IsOptional") }, from, to), o with { TimeoutMs = 300000 }, ct);
                    if (!gstFetch || xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) < 0) break;
                    raw?.Invoke("Vouchers_refused_" + from, xml);
                    gstFetch = false;
                }
                // The total stays zero until a month yields live vouchers, so every answer up to
                // and including the first non-empty month is dumped.
                if (total == 0) raw?.Invoke("Vouchers_" + from, xml);
                // The first answer that mentions IRN, IRNACKNO or EWAYBILL tags is dumped once.
                if (!sawEInvoice && Regex.IsMatch(xml, "<(IRN|IRNACKNO|EWAYBILL)", RegexOptions.IgnoreCase))
                {
                    sawEInvoice = true;
                    raw?.Invoke("Vouchers_einvoice_" + from, xml);
                }
                var vouchers = new List<Voucher>();
                var cancelled = new List<CancelledVoucher>();
                foreach (XNode node in ObjectsOf(xml, "VOUCHER"))
                {
                    Voucher voucher = ShapeVoucher(node);
                    // Vouchers without a readable date or a type are dropped; they count as
                    // neither live nor cancelled.
                    if (voucher.Date == null || voucher.Type.Length == 0) continue;
                    voucher.BaseType = baseTypes != null && baseTypes.TryGetValue(NameKey(voucher.Type), out string baseType) ? baseType : null;
                    // A cancelled voucher goes to Cancelled only if it has a GUID, and only its
                    // identity fields are kept. It is not counted in the total.
                    if (YesNo(node.ChildText("ISCANCELLED")) == true)
                    {
                        if (voucher.Guid.Length > 0)
                            cancelled.Add(new CancelledVoucher { Guid = voucher.Guid, Type = voucher.Type, BaseType = voucher.BaseType, Number = voucher.Number, Date = voucher.Date });
                    }
                    else
                    {
                        FinishGst(voucher);
                        vouchers.Add(voucher);
                    }
                }
                // The first month with a credit or debit note, judged by base type, is dumped
                // once. This needs baseTypes to be given.
                if (!sawNote && vouchers.Any(x => x.BaseType == "Credit Note" || x.BaseType == "Debit Note"))
                {
                    sawNote = true;
                    raw?.Invoke("Vouchers_notes_" + from, xml);
                }
                total += vouchers.Count;
                // Trusted is false when the answer is not a clean export, so the consumer can tell
                // a refused month from an empty one.
                await onMonth(new MonthRead(vouchers, cancelled, from, to, IsExportAnswer(xml)));
            }
            return total;
        }

        /// <summary>A credit or debit note without an original invoice takes the party's Agst Ref bill.</summary>
        public static void FinishGst(Voucher v)
        {
            // Other base types, and notes that already carry an original invoice number, are left
            // unchanged. BaseType must be set first, as ReadVouchersAsync does before this call.
            if (v.OriginalInvoiceNo != null || (v.BaseType != "Credit Note" && v.BaseType != "Debit Note")) return;
            // Only party lines are searched, and New Ref bills are ignored. Example: a credit note
            // whose party line has an Agst Ref bill "INV/42" gets OriginalInvoiceNo "INV/42".
            BillAllocation against = v.Lines.Where(l => l.Party).SelectMany(l => l.Bills)
                .FirstOrDefault(b => string.Equals(b.Type, "Agst Ref", StringComparison.OrdinalIgnoreCase) && b.Name.Length > 0);
            if (against != null) v.OriginalInvoiceNo = against.Name;
        }

        /// <summary>Vouchers altered after <paramref name="alterId"/>: earliest date, highest alter id, count.</summary>
        public static async Task<(string, long, int)> ReadChangedSinceAsync(string company, string fromIso, string toIso, long alterId, TallyOptions o, CancellationToken ct = default)
        {
            // The BHChanged filter asks the server only for vouchers with a higher alter id inside
            // the ISO range, which is converted to yyyymmdd. The request has a five-minute
            // deadline.
            string xml = await PostAsync(CollectionRequest("BH Changed", "Voucher", new[] { "DATE", "GUID", "ALTERID" }, company, null,
                new[] { new Filter("BHChanged", "$AlterID > " + alterId.ToString(CultureInfo.InvariantCulture)) },
                fromIso.Replace("-", ""), toIso.Replace("-", "")), o with { TimeoutMs = 300000 }, ct);
            // A refusal is an exception here, not an empty result, so it cannot be read as
            // "nothing changed".
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                throw new InvalidDataException("Tally refused to list changed vouchers.");
            string earliest = null;
            // highest starts at the given id, so it is returned unchanged when nothing newer is
            // found; earliest is then null and count is 0.
            long highest = alterId;
            int count = 0;
            foreach (XNode v in ObjectsOf(xml, "VOUCHER"))
            {
                string date = IsoDate(v.ChildText("DATE"));
                if (date == null) continue;
                if (long.TryParse(v.ChildText("ALTERID").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long id))
                {
                    // Ids at or below the threshold are skipped again on this side. A voucher
                    // whose ALTERID does not parse is still counted, but it cannot raise highest.
                    if (id <= alterId) continue;
                    if (id > highest) highest = id;
                }
                count++;
                // ISO dates compare correctly as text, so this keeps the earliest one.
                if (earliest == null || string.CompareOrdinal(date, earliest) < 0) earliest = date;
            }
            return (earliest, highest, count);
        }

        /// <summary>
        /// Returns the live voucher GUIDs of one answer in answer order. Refused and non-export
        /// answers throw, so an empty list means an export with no live voucher that has an id.
        /// </summary>
        public static List<string> ParseVoucherIds(string xml)
        {
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                throw new InvalidDataException("Tally refused to list the vouchers.");
            if (xml.IndexOf("<ENVELOPE", StringComparison.OrdinalIgnoreCase) < 0)
                throw new InvalidDataException("Tally's answer to the voucher list was not an export.");
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var ids = new List<string>();
            foreach (XNode v in ObjectsOf(xml, "VOUCHER"))
            {
                // Cancelled vouchers are skipped here; the BHLive filter in the request already
                // dropped the optional ones.
                if (YesNo(v.ChildText("ISCANCELLED")) == true) continue;
                string id = (First(v.ChildText("GUID"), v.Attr("REMOTEID")) ?? "").Trim();
                // Ids are de-duplicated ignoring case, keeping the first spelling seen.
                if (id.Length > 0 && seen.Add(id)) ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// months is a sequence of yyyymmdd (from, to) pairs, such as MonthsBetween returns. Each
        /// month is one request with a five-minute deadline. The first refusal throws from
        /// ParseVoucherIds and discards the months already read.
        /// </summary>
        public static async Task<List<MonthIds>> ReadVoucherIdsAsync(string company, IEnumerable<(string, string)> months, TallyOptions o, CancellationToken ct = default, int pauseMs = 0)
        {
            var outList = new List<MonthIds>();
            foreach (var (from, to) in months)
            {
                string xml = await PostAsync(CollectionRequest("BH Voucher Ids", "Voucher", new[] { "DATE", "GUID", "ISCANCELLED" }, company, null,
                    new[] { new Filter("BHLive", "NOT $IsOptional") }, from, to), o with { TimeoutMs = 300000 }, ct);
                outList.Add(new MonthIds(from, to, ParseVoucherIds(xml)));
                // The optional pause follows every month, the last one included, and ct can cut it
                // short.
                if (pauseMs > 0) await Task.Delay(pauseMs, ct);
            }
            return outList;
        }

        /// <summary>
        /// Ledger balances of a period. The flag is true when any debit/credit had to be derived
        /// from the net movement rather than taken from Tally's trial-balance figures.
        /// </summary>
        public static (List<LedgerBalance>, bool) ParseBalances(string xml)
        {
            var rows = new List<LedgerBalance>();
            bool net = false;
            foreach (XNode l in ObjectsOf(xml, "LEDGER"))
            {
                string T(string tag) => l.ChildText(tag).Trim();
                string name = NameOf(l);
                // Ledgers that clean to an empty name are skipped.
                if (name.Length == 0) continue;
                // The trial-balance figure is used when present, else the plain opening or closing
                // balance.
                double opening = T("TBALOPENING").Length > 0 ? Amount(T("TBALOPENING")) : Amount(T("OPENINGBALANCE"));
                double closing = T("TBALCLOSING").Length > 0 ? Amount(T("TBALCLOSING")) : Amount(T("CLOSINGBALANCE"));
                double debit, credit;
                // When either trial-balance total is present, both are taken as magnitudes, and a
                // missing one becomes 0.
                if (T("TBALDEBITS").Length > 0 || T("TBALCREDITS").Length > 0)
                {
                    debit = Math.Abs(Amount(T("TBALDEBITS")));
                    credit = Math.Abs(Amount(T("TBALCREDITS")));
                    // The figures must agree under Amount's sign rule, where Dr is negative:
                    // opening + credits - debits = closing, within 0.011. Example: opening -1000
                    // (Dr), debits 500 and credits 200 give -1300, which matches a closing of 1300
                    // Dr. Otherwise both totals are replaced by the net movement and the flag is
                    // set.
                    if (Math.Abs(opening + credit - debit - closing) > 0.011)
                    {
                        net = true;
                        (debit, credit) = NetMovement(opening, closing);
                    }
                }
                else
                {
                    (debit, credit) = NetMovement(opening, closing);
                    // Without trial-balance totals only the net movement is known. The flag is set
                    // when that movement is not zero.
                    if (debit != 0 || credit != 0) net = true;
                }
                // All four figures are rounded to two places when stored; the check above used the
                // unrounded values.
                rows.Add(new LedgerBalance { Name = name, Opening = R2(opening), Debit = R2(debit), Credit = R2(credit), Closing = R2(closing) });
            }
            return (rows, net);
        }

        /// <summary>
        /// Puts the whole change on one side. With Dr negative, a move from -1000 to -1300 is a
        /// debit of 300, and a move from -1000 to -400 is a credit of 600. Debits and credits that
        /// cancel out within the period do not show up this way.
        /// </summary>
        private static (double, double) NetMovement(double opening, double closing)
        {
            double change = closing - opening;
            return change < 0 ? (-change, 0d) : (0d, change);
        }

        /// <summary>
        /// Math.Round on a double rounds halves to even, so 0.125 becomes 12.5 cents and then 0.12.
        /// </summary>
        private static double R2(double x) => Math.Round(x * 100) / 100;

        /// <summary>
        /// Sums every item's closing value through Amount and flips the sign, so a Dr total, which
        /// Amount makes negative, comes out positive.
        /// </summary>
        public static double StockValueOf(string xml)
        {
            return R2(-ObjectsOf(xml, "STOCKITEM").Sum(s => Amount(s.ChildText("CLOSINGVALUE"))));
        }

        /// <summary>
        /// from and to must be yyyymmdd strings. They go into the request as they are and are
        /// turned back into ISO form with Substring, which throws on shorter text.
        /// </summary>
        public static async Task<PeriodBalances> ReadBalancesAsync(string company, string from, string to, TallyOptions o, ISet<string> stockLedgers, bool hasItems, CancellationToken ct = default)
        {
            string xml = await PostAsync(CollectionRequest("BH Balances", "Ledger", BalanceFetch, company, null, null, from, to), o with { TimeoutMs = 300000 }, ct);
            // On a LINEERROR only the name, opening and closing are fetched, so ParseBalances
            // derives every movement and Source becomes net unless all movements are zero.
            if (xml.IndexOf("<LINEERROR>", StringComparison.OrdinalIgnoreCase) >= 0)
                xml = await PostAsync(CollectionRequest("BH Balances", "Ledger", new[] { "NAME", "OPENINGBALANCE", "CLOSINGBALANCE" }, company, null, null, from, to), o with { TimeoutMs = 300000 }, ct);
            var (ledgers, net) = ParseBalances(xml);
            var period = new PeriodBalances
            {
                From = from.Substring(0, 4) + "-" + from.Substring(4, 2) + "-" + from.Substring(6, 2),
                To = to.Substring(0, 4) + "-" + to.Substring(4, 2) + "-" + to.Substring(6, 2),
                Ledgers = ledgers,
                Source = net ? "net" : "tbal",
            };
            // With stock items, the closing stock is the items' closing value over the same
            // period, which costs one more request. StockOpening is left unset in this case.
            if (hasItems)
            {
                string stock = await PostAsync(CollectionRequest("BH Stock Values", "StockItem", new[] { "NAME", "CLOSINGVALUE" }, company, null, null, from, to), o with { TimeoutMs = 300000 }, ct);
                period.StockClosing = StockValueOf(stock);
                period.StockSource = "items";
            }
            else
            {
                // Otherwise stock comes from the ledgers whose NameKey is in stockLedgers; a null
                // set selects none, and both figures come out 0. The sums are negated so that Dr
                // stock shows as positive.
                var stockRows = ledgers.Where(r => stockLedgers != null && stockLedgers.Contains(NameKey(r.Name))).ToList();
                period.StockOpening = R2(-stockRows.Sum(r => r.Opening));
                period.StockClosing = R2(-stockRows.Sum(r => r.Closing));
                period.StockSource = "ledgers";
            }
            return period;
        }

        /// <summary>
        /// The leading number of a quantity: an optional minus, digits with commas, and an optional
        /// decimal part.
        /// </summary>
        private static readonly Regex QtyRe = new Regex(@"^\s*(-?[\d,]*\.?\d+)", RegexOptions.Compiled);
        /// <summary>
        /// Month abbreviations for IsoDate, looked up ignoring case.
        /// </summary>
        private static readonly Dictionary<string, string> Months = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["jan"] = "01", ["feb"] = "02", ["mar"] = "03", ["apr"] = "04", ["may"] = "05", ["jun"] = "06",
            ["jul"] = "07", ["aug"] = "08", ["sep"] = "09", ["oct"] = "10", ["nov"] = "11", ["dec"] = "12",
        };
        /// <summary>
        /// The control characters that CleanName turns into spaces.
        /// </summary>
        private static readonly Regex Ctl = new Regex(@"[\u0000-\u001f]+", RegexOptions.Compiled);
        private static readonly Regex Ws = new Regex(@"\s+", RegexOptions.Compiled);
        /// <summary>
        /// A GSTIN in free text, as a whole word: two digits, five capital letters, four digits, a
        /// capital letter, a letter or digit, a literal Z, and a letter or digit. Capitals are
        /// required, so lower-case text does not match.
        /// </summary>
        private static readonly Regex GstinRe = new Regex(@"\b\d{2}[A-Z]{5}\d{4}[A-Z][A-Z\d]Z[A-Z\d]\b", RegexOptions.Compiled);
        /// <summary>
        /// A PAN as a whole word: five capital letters, four digits and one capital letter.
        /// </summary>
        private static readonly Regex PanRe = new Regex(@"\b[A-Z]{5}\d{4}[A-Z]\b", RegexOptions.Compiled);
        /// <summary>
        /// Group fields that are dropped together when the server refuses them.
        /// </summary>
        private static readonly string[] GroupMoreFetch = { "ISREVENUE", "AFFECTSGROSSPROFIT", "ISDEEMEDPOSITIVE", "SORTPOSITION" };
        /// <summary>
        /// Base ledger fields, sent at every step of the fallback in ReadLedgersCheckedAsync.
        /// </summary>
        private static readonly string[] LedgerFetch =
        {
            "NAME", "GUID", "PARENT", "_PRIMARYGROUP", "OPENINGBALANCE", "CLOSINGBALANCE", "PARTYGSTIN", "LEDSTATENAME", "PINCODE",
            "EMAIL", "LEDGERPHONE", "LEDGERMOBILE", "LEDGERCONTACT", "ADDRESS.LIST", "MAILINGNAME", "INCOMETAXNUMBER",
            "BILLCREDITPERIOD", "ISBILLWISEON", "GSTREGISTRATIONTYPE", "BANKNAME", "IFSCODE", "ACCOUNTNUMBER", "ISCOSTCENTRESON"
        };
        /// <summary>
        /// Dated mailing and registration lists, which Current resolves to today's entry. They are
        /// the third thing dropped on refusal.
        /// </summary>
        private static readonly string[] LedgerDatedFetch = { "LEDMAILINGDETAILS.LIST", "LEDGSTREGDETAILS.LIST" };
        /// <summary>
        /// GST fields read by LedgerGst; they are the second thing dropped on refusal.
        /// </summary>
        private static readonly string[] LedgerGstFetch = { "TAXTYPE", "GSTDUTYHEAD", "RATEOFTAXCALCULATION", "GSTTYPEOFSUPPLY", "GSTDETAILS.LIST", "COUNTRYNAME", "COUNTRYOFRESIDENCE" };
        /// <summary>
        /// The first thing dropped when the ledger read is refused.
        /// </summary>
        private static readonly string[] LedgerHsnFetch = { "HSNDETAILS.LIST" };
        /// <summary>
        /// Canonical taxability spellings that Taxability returns.
        /// </summary>
        private static readonly string[] Taxabilities = { "Taxable", "Exempt", "Nil Rated", "Non-GST" };
        /// <summary>
        /// Stock fields sent in both the full and the fallback stock reads.
        /// </summary>
        private static readonly string[] StockFetch =
        {
            "NAME", "GUID", "PARENT", "BASEUNITS", "OPENINGBALANCE", "OPENINGVALUE", "STANDARDPRICE", "GSTDETAILS.LIST",
            "HSNDETAILS.LIST", "_HSNCODE", "BATCHALLOCATIONS.LIST"
        };
        /// <summary>
        /// Extra stock fields sent only in the first stock read; items read with them get AltRead
        /// set.
        /// </summary>
        private static readonly string[] StockMoreFetch =
        {
            "CATEGORY", "LANGUAGENAME.LIST", "DESCRIPTION", "CLOSINGBALANCE", "CLOSINGVALUE", "CLOSINGRATE", "MRPDETAILS.LIST",
            "ADDITIONALUNITS", "DENOMINATOR", "CONVERSION"
        };
        /// <summary>
        /// Voucher fields that are always fetched, in the monthly reads and in the single-voucher
        /// read.
        /// </summary>
        private static readonly string[] VoucherFetch =
        {
            "DATE", "GUID", "VOUCHERNUMBER", "VOUCHERTYPENAME", "PARTYLEDGERNAME", "NARRATION", "REFERENCE", "PLACEOFSUPPLY",
            "ISCANCELLED", "ISOPTIONAL", "ISINVOICE", "AMOUNT", "IRN", "IRNACKNO", "IRNACKDATE", "IRNQRCODE", "IRNCANCELLED",
            "EWAYBILLDETAILS.LIST", "ALLLEDGERENTRIES.LIST", "LEDGERENTRIES.LIST", "ALLINVENTORYENTRIES.LIST",
            "INVENTORYENTRIES.LIST", "BANKALLOCATIONS.LIST", "BILLALLOCATIONS.LIST"
        };
        /// <summary>
        /// GST fields added to the monthly voucher read until the server refuses them once.
        /// </summary>
        public static readonly string[] VoucherGstFetch =
        {
            "ALTERID", "PARTYGSTIN", "GSTREGISTRATIONTYPE", "STATENAME", "COUNTRYOFRESIDENCE", "ISREVERSECHARGEAPPLICABLE",
            "ISGSTREVERSECHARGE", "PORTCODE", "SHIPPINGBILLNO", "SHIPPINGBILLDATE", "ORIGINALINVOICENO", "ORIGINALINVOICEDATE",
            "INVOICEDELNOTES.LIST"
        };
        /// <summary>
        /// The unit after a quantity's leading number, stopping at whitespace or '='.
        /// </summary>
        private static readonly Regex UnitRe = new Regex(@"^\s*-?[\d,]*\.?\d+\s+([^\s=]+)", RegexOptions.Compiled);
        /// <summary>
        /// Base types that BaseTypes resolves voucher types to; names are matched through NameKey.
        /// </summary>
        public static readonly string[] ReservedVoucherTypes =
        {
            "Sales", "Purchase", "Credit Note", "Debit Note", "Receipt", "Payment", "Journal", "Contra", "Sales Order",
            "Purchase Order", "Delivery Note", "Receipt Note", "Rejections In", "Rejections Out", "Stock Journal",
            "Physical Stock", "Memorandum", "Reversing Journal", "Payroll", "Attendance", "Job Work In Order",
            "Job Work Out Order", "Material In", "Material Out"
        };
        /// <summary>
        /// Trial-balance fields for ReadBalancesAsync; its fallback keeps only the name, opening
        /// and closing.
        /// </summary>
        private static readonly string[] BalanceFetch = { "NAME", "OPENINGBALANCE", "CLOSINGBALANCE", "TBALOPENING", "TBALDEBITS", "TBALCREDITS", "TBALCLOSING" };
    }
}
