/*
 * A stand-in for TallyPrime's XML port, written from what the connector sends and parses. It is
 * not TallyPrime: it keeps each company's objects as XML elements in a data folder and answers
 * the connector's export and import requests from them.
 *
 * Data folder: one folder a company, holding Company.xml (the COMPANY element), one file per
 * object type (Group.xml, Ledger.xml, Voucher.xml, ...: a root element holding the objects), and
 * stored reports by their report name ("Bills Receivable.xml": the whole ENVELOPE). Every request
 * reads the folder afresh, and an import writes the changed type file back, so the folder is the
 * whole state: adding a company folder "opens" it.
 */
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TallyStandIn;

public sealed class TallyServer(string dataDir) : IDisposable
{
    static readonly string[] Types =
        ["Group", "Ledger", "StockItem", "StockGroup", "StockCategory", "Unit", "VoucherType", "CostCategory", "CostCentre", "Godown", "TaxUnit", "Voucher"];

    readonly HttpListener _listener = new();
    readonly object _gate = new();
    public int Port { get; private set; }

    public void Start(int port)
    {
        Port = port;
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        _ = LoopAsync();
    }

    async Task LoopAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); } catch { break; }
            _ = Task.Run(() => Serve(ctx));
        }
    }

    void Serve(HttpListenerContext ctx)
    {
        using var ms = new MemoryStream();
        ctx.Request.InputStream.CopyTo(ms);
        var bytes = ms.ToArray();
        var utf16 = bytes.Length > 1 && bytes[0] == 0xFF && bytes[1] == 0xFE;
        var text = utf16 ? Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2) : Encoding.UTF8.GetString(bytes);
        string answer;
        lock (_gate)
        {
            try { answer = Answer(XElement.Parse(text)); }
            catch (Exception e) { answer = Error(e.Message); }
        }
        // Answered in the request's own encoding.
        var body = utf16 ? Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(answer)).ToArray() : Encoding.UTF8.GetBytes(answer);
        ctx.Response.KeepAlive = false;
        ctx.Response.ContentType = "text/xml; charset=" + (utf16 ? "utf-16" : "utf-8");
        ctx.Response.ContentLength64 = body.Length;
        try { ctx.Response.OutputStream.Write(body); } catch { }
        ctx.Response.Close();
    }

    static string Error(string message)
        => new XElement("ENVELOPE", new XElement("HEADER", new XElement("VERSION", 1), new XElement("STATUS", 0)),
            new XElement("BODY", new XElement("DATA", new XElement("LINEERROR", message)))).ToString(SaveOptions.DisableFormatting);

    string Answer(XElement env)
    {
        var header = env.Element("HEADER") ?? throw new InvalidDataException("No HEADER in the request.");
        var request = (string?)header.Element("TALLYREQUEST");
        var kind = (string?)header.Element("TYPE");
        var id = (string?)header.Element("ID") ?? "";
        var vars = env.Descendants("STATICVARIABLES").FirstOrDefault();
        var companyName = (string?)vars?.Element("SVCURRENTCOMPANY");
        if (request == "Export" && kind == "Collection") return Collection(env, id, companyName, vars);
        if (request == "Export" && kind == "Data") return Report(id, companyName);
        if (request == "Import" && kind == "Data") return Import(env, companyName);
        return Error($"Unknown request {request}/{kind}.");
    }

    // ------- the data folder -------

    IEnumerable<string> CompanyDirs()
        => Directory.Exists(dataDir) ? Directory.GetDirectories(dataDir).Where(d => File.Exists(Path.Combine(d, "Company.xml"))).OrderBy(d => d, StringComparer.Ordinal) : [];

    static XElement CompanyOf(string dir) => XElement.Load(Path.Combine(dir, "Company.xml"));

    static string NameOf(XElement x) => ((string?)x.Attribute("NAME") ?? (string?)x.Element("NAME") ?? "").Trim();

    string? DirOf(string? company)
        => company == null ? null : CompanyDirs().FirstOrDefault(d => string.Equals(NameOf(CompanyOf(d)), company.Trim(), StringComparison.OrdinalIgnoreCase));

    static XElement Load(string dir, string type)
    {
        var f = Path.Combine(dir, type + ".xml");
        return File.Exists(f) ? XElement.Load(f) : new XElement("OBJECTS");
    }

    // ------- exports -------

    static string Envelope(IEnumerable<XElement> objects)
        => new XElement("ENVELOPE", new XElement("HEADER", new XElement("VERSION", 1), new XElement("STATUS", 1)),
            new XElement("BODY", new XElement("DESC"), new XElement("DATA", new XElement("COLLECTION", objects)))).ToString(SaveOptions.DisableFormatting);

    string Collection(XElement env, string id, string? company, XElement? vars)
    {
        var coll = env.Descendants("COLLECTION").FirstOrDefault() ?? throw new InvalidDataException("No COLLECTION in the request.");
        var type = ((string?)coll.Element("TYPE") ?? "").Trim();
        if (type == "Company")
        {
            var dirs = company == null ? CompanyDirs() : DirOf(company) is { } one ? [one] : [];
            return Envelope(dirs.Select(CompanyOf));
        }
        var t = Types.FirstOrDefault(x => x == type) ?? throw new InvalidDataException($"Unknown collection type {type}.");
        var dir = DirOf(company) ?? throw new InvalidDataException($"Company '{company}' is not open.");
        IEnumerable<XElement> objects = Load(dir, t).Elements();
        if (t == "Voucher")
        {
            var from = (string?)vars?.Element("SVFROMDATE");
            var to = (string?)vars?.Element("SVTODATE");
            objects = objects.Where(v =>
            {
                var d = Date(v);
                return (from == null || string.CompareOrdinal(d, from) >= 0) && (to == null || string.CompareOrdinal(d, to) <= 0);
            });
        }
        var formulas = env.Descendants("SYSTEM").Where(s => (string?)s.Attribute("TYPE") == "Formulae")
            .ToDictionary(s => (string?)s.Attribute("NAME") ?? "", s => s.Value.Trim());
        foreach (var filter in coll.Elements("FILTER").Select(f => f.Value.Trim()))
        {
            if (!formulas.TryGetValue(filter, out var formula)) throw new InvalidDataException($"Filter {filter} has no formula.");
            var test = Formula(formula, dir);
            objects = objects.Where(test);
        }
        return Envelope(objects.ToList());
    }

    static string Date(XElement v) => ((string?)v.Element("DATE") ?? (string?)v.Attribute("DATE") ?? "").Trim();

    static bool Yes(XElement x, string tag) => string.Equals(((string?)x.Element(tag) ?? "").Trim(), "Yes", StringComparison.OrdinalIgnoreCase);

    /// <summary>The four formulas the connector sends.</summary>
    static Func<XElement, bool> Formula(string f, string dir)
    {
        if (f == "NOT $IsOptional") return v => !Yes(v, "ISOPTIONAL");
        if (f == "$$IsSales:$VoucherTypeName")
        {
            var parents = Load(dir, "VoucherType").Elements().ToDictionary(x => NameOf(x).ToLowerInvariant(), x => ((string?)x.Element("PARENT") ?? "").Trim());
            return v =>
            {
                var name = ((string?)v.Element("VOUCHERTYPENAME") ?? "").Trim();
                for (int i = 0; i < 20 && name.Length > 0; i++)
                {
                    if (string.Equals(name, "Sales", StringComparison.OrdinalIgnoreCase)) return true;
                    if (!parents.TryGetValue(name.ToLowerInvariant(), out var p) || p == name) return false;
                    name = p;
                }
                return false;
            };
        }
        var m = Regex.Match(f, "^\\$GUID = \"(.*)\"$");
        if (m.Success) return v => ((string?)v.Element("GUID") ?? "").Trim() == m.Groups[1].Value;
        m = Regex.Match(f, @"^\$AlterID > (\d+)$");
        if (m.Success)
        {
            var n = long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return v => long.TryParse((string?)v.Element("ALTERID"), out var a) && a > n;
        }
        // Only the four formulas named above are understood, and any other gives an error, whereas
        // TallyPrime evaluates TDL expressions in collection filters in general.
        throw new InvalidDataException($"Could not evaluate the formula {f}.");
    }

    string Report(string id, string? company)
    {
        var dir = DirOf(company) ?? throw new InvalidDataException($"Company '{company}' is not open.");
        var f = Path.Combine(dir, id + ".xml");
        if (!File.Exists(f) || Types.Contains(id) || id == "Company") throw new InvalidDataException($"No report named {id}.");
        return File.ReadAllText(f);
    }

    // ------- imports -------

    string Import(XElement env, string? company)
    {
        int created = 0, altered = 0, errors = 0;
        string? lastId = null;
        var lineErrors = new List<string>();
        var dir = DirOf(company);
        var message = env.Descendants("TALLYMESSAGE").FirstOrDefault();
        if (dir == null) { errors++; lineErrors.Add($"Could not set SVCURRENTCOMPANY to '{company}'."); }
        else if (message == null) { errors++; lineErrors.Add("No TALLYMESSAGE in the request."); }
        else
            foreach (var obj in message.Elements())
            {
                var type = Types.FirstOrDefault(t => t.ToUpperInvariant() == obj.Name.LocalName);
                try
                {
                    if (type == null) throw new InvalidDataException($"Unknown object {obj.Name.LocalName}.");
                    var store = Load(dir, type);
                    var alter = string.Equals((string?)obj.Attribute("ACTION"), "Alter", StringComparison.OrdinalIgnoreCase);
                    var added = type == "Voucher" ? Voucher(dir, store, obj, alter) : Master(store, obj, alter);
                    store.Save(Path.Combine(dir, type + ".xml"));
                    if (alter) altered++; else created++;
                    if (type == "Voucher") lastId = (string?)added.Element("MASTERID");
                }
                catch (InvalidDataException e) { errors++; lineErrors.Add(e.Message); }
            }
        return new XElement("RESPONSE",
            new XElement("CREATED", created), new XElement("ALTERED", altered), new XElement("DELETED", 0),
            new XElement("LASTVCHID", lastId ?? "0"), new XElement("ERRORS", errors), new XElement("EXCEPTIONS", 0),
            lineErrors.Select(e => new XElement("LINEERROR", e))).ToString(SaveOptions.DisableFormatting);
    }

    static XElement Master(XElement store, XElement obj, bool alter)
    {
        var name = NameOf(obj);
        if (name.Length == 0) throw new InvalidDataException($"{obj.Name.LocalName} without a name.");
        var old = store.Elements().FirstOrDefault(x => string.Equals(NameOf(x), name, StringComparison.OrdinalIgnoreCase));
        if (alter && old == null) throw new InvalidDataException($"{obj.Name.LocalName} '{name}' does not exist!");
        if (!alter && old != null) throw new InvalidDataException($"{obj.Name.LocalName} '{name}' already exists!");
        var x = new XElement(obj);
        x.SetAttributeValue("ACTION", null);
        if (x.Element("NAME") == null) x.AddFirst(new XElement("NAME", name));
        x.SetElementValue("GUID", (string?)old?.Element("GUID") ?? Guid.NewGuid().ToString());
        if (old != null) old.ReplaceWith(x); else store.Add(x);
        return x;
    }

    static XElement Voucher(string dir, XElement store, XElement obj, bool alter)
    {
        var ledgers = new HashSet<string>(Load(dir, "Ledger").Elements().Select(NameOf), StringComparer.OrdinalIgnoreCase);
        foreach (var l in obj.Descendants("LEDGERNAME").Select(e => e.Value.Trim()).Concat(obj.Elements("PARTYLEDGERNAME").Select(e => e.Value.Trim())))
            if (l.Length > 0 && !ledgers.Contains(l)) throw new InvalidDataException($"Ledger '{l}' does not exist!");
        // Only the ledger names and the date are checked before a voucher is stored; TallyPrime
        // also refuses a voucher whose debit and credit amounts do not add up to the same total.
        if (!Regex.IsMatch(Date(obj), @"^\d{8}$")) throw new InvalidDataException("Voucher date is missing.");
        var all = store.Elements().ToList();
        long Max(string tag) => all.Select(v => long.TryParse((string?)v.Element(tag), out var n) ? n : 0).DefaultIfEmpty(0).Max();
        XElement? old = null;
        if (alter)
        {
            var masterId = (string?)obj.Attribute("TAGVALUE");
            old = all.FirstOrDefault(v => (string?)v.Element("MASTERID") == masterId)
                ?? throw new InvalidDataException($"Voucher with MASTER ID {masterId} does not exist!");
        }
        var x = new XElement("VOUCHER", obj.Elements().Where(e => e.Name != "GUID" && e.Name != "MASTERID" && e.Name != "ALTERID"));
        x.AddFirst(new XElement("GUID", (string?)old?.Element("GUID") ?? Guid.NewGuid().ToString()),
            new XElement("MASTERID", (string?)old?.Element("MASTERID") ?? (Max("MASTERID") + 1).ToString(CultureInfo.InvariantCulture)),
            new XElement("ALTERID", Max("ALTERID") + 1));
        if (old != null) old.ReplaceWith(x); else store.Add(x);
        return x;
    }

    public void Dispose() { try { _listener.Stop(); _listener.Close(); } catch { } }
}
