/*
 * A stand-in for the ZenviVo cloud service and its sign-in, written from the routes the connector
 * calls and the fields it reads. It is not the real service: one user, tokens and keys are random
 * strings kept in memory, and the rest lives in a data folder:
 *   tenants.json                   the user's companies [{id, name, role, isDefault, gstin,
 *                                  reconcileRequestedAt}]; POST /auth/companies adds to it
 *   outbox/<tenantId>.json         write jobs waiting for the connector (WriteVoucher JSON)
 *   outbox/<tenantId>.done.json    the results the connector reported
 *   connector/latest.json          the signed update manifest, and the release file beside it
 *   received/<tenantId>/...        every ingest body, as received
 * What a phone app does is played by POST /stand-in/approve {code} (a pairing) or {phone} (a
 * phone verification). POST /stand-in/fail {path, status} makes the next call to that route answer
 * with that status once (429 for the back-off, say). With --legacy the link route answers 404 as
 * an older server does, and linking goes through /tally/connector.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CloudStandIn;

public sealed class CloudServer(string dataDir, bool legacy = false) : IDisposable
{
    sealed class Session { public string? TenantId; public string Access = ""; }
    sealed class Pairing { public string Secret = "", Code = ""; public bool Approved; }
    sealed class Verification { public string Phone = ""; public bool Approved; }
    sealed class Connector { public string Id = "", TenantId = "", Device = ""; }

    static readonly JsonSerializerOptions Indented = new() { WriteIndented = true };
    readonly HttpListener _listener = new();
    readonly object _gate = new();
    readonly Dictionary<string, Session> _access = new(), _refresh = new();
    readonly Dictionary<string, Pairing> _pairings = new();
    readonly Dictionary<string, Verification> _verifications = new();
    readonly Dictionary<string, Connector> _keys = new();
    readonly Dictionary<string, int> _failOnce = new();
    readonly Dictionary<string, HashSet<string>> _seen = new();
    int _received;

    public void Start(int port)
    {
        Directory.CreateDirectory(dataDir);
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

    /// <summary>An answer: a status and a JSON body, or the bytes of a file.</summary>
    sealed record Reply(int Status, JsonNode? Body, byte[]? File = null);

    static Reply Ok(JsonNode body) => new(200, body);
    static Reply Fail(int status, string message) => new(status, new JsonObject { ["message"] = message });

    void Serve(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        var path = req.Url!.AbsolutePath;
        if (path.StartsWith("/api/v1/")) path = path[7..];
        Reply reply;
        lock (_gate)
        {
            try
            {
                var text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                var body = text.Length > 0 ? JsonNode.Parse(text) as JsonObject ?? new JsonObject() : new JsonObject();
                if (_failOnce.Remove(path, out var status)) reply = Fail(status, "Stand-in: failing this call once, as asked.");
                else reply = Route(req.HttpMethod, path, body, Bearer(req), req.Headers["X-Api-Key"]);
            }
            catch (Exception e) { reply = Fail(400, e.Message); }
        }
        var bytes = reply.File ?? Encoding.UTF8.GetBytes(reply.Body?.ToJsonString() ?? "{}");
        ctx.Response.StatusCode = reply.Status;
        ctx.Response.ContentType = reply.File != null ? "application/octet-stream" : "application/json";
        ctx.Response.ContentLength64 = bytes.Length;
        try { ctx.Response.OutputStream.Write(bytes); } catch { }
        ctx.Response.Close();
    }

    static string? Bearer(HttpListenerRequest r)
    {
        var h = r.Headers["Authorization"];
        return h != null && h.StartsWith("Bearer ") ? h[7..] : null;
    }

    static string Random(int bytes = 24) => Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(bytes));
    static string Str(JsonObject b, string key) => b[key]?.ToString() ?? "";

    Reply Route(string method, string path, JsonObject b, string? token, string? apiKey)
    {
        switch (method, path)
        {
            case ("POST", "/stand-in/approve"): return Approve(b);
            case ("POST", "/stand-in/fail"): _failOnce[Str(b, "path")] = (int?)b["status"] ?? 500; return Ok(new JsonObject { ["ok"] = true });
            case ("POST", "/tally/pair/start"): return PairStart();
            case ("POST", "/tally/pair/poll"): return PairPoll(b);
            case ("POST", "/auth/verify/start"): return VerifyStart(b);
            case ("POST", "/auth/verify/check"): return VerifyCheck(b);
            case ("POST", "/auth/refresh"): return Refresh(b);
            case ("POST", "/auth/logout"): return Logout(b, token);
            case ("GET", "/connector/latest"): return Latest();
        }
        if (method == "GET" && path.StartsWith("/connector/download/")) return Download(path["/connector/download/".Length..]);
        if (path.StartsWith("/auth/") || path.StartsWith("/tally/link-company") || path == "/tally/connector")
        {
            if (token == null || !_access.TryGetValue(token, out var session)) return Fail(401, "Sign in first.");
            switch (method, path)
            {
                case ("GET", "/auth/companies"): return Ok(new JsonObject { ["tenants"] = Tenants() });
                case ("POST", "/auth/companies"): return Scoped(AddTenant(Str(b, "name"), b["gstin"]?.ToString()));
                case ("POST", "/auth/switch-tenant"): return SwitchTenant(Str(b, "tenantId"));
                case ("POST", "/tally/link-company"): return LinkCompany(b);
                case ("POST", "/tally/connector"):
                    return session.TenantId == null ? Fail(400, "No company selected for this session.") : Issue(session.TenantId, Str(b, "deviceName"), null);
            }
        }
        if (path.StartsWith("/tally/"))
        {
            if (apiKey == null || !_keys.TryGetValue(apiKey, out var c)) return Fail(401, "This connector key is not valid.");
            switch (method, path)
            {
                case ("GET", "/tally/connector-auth"): return Ok(new JsonObject { ["ok"] = true, ["tenantId"] = c.TenantId, ["connectorId"] = c.Id });
                case ("POST", "/tally/outbox/claim"): return Claim(c.TenantId, b["writesEnabled"]?.GetValue<bool>() == true);
            }
            if (method == "POST" && path.StartsWith("/tally/ingest/")) return Ingest(c.TenantId, path["/tally/ingest/".Length..], b);
            if (method == "POST" && path.StartsWith("/tally/outbox/") && path.EndsWith("/result"))
                return Result(c.TenantId, Uri.UnescapeDataString(path["/tally/outbox/".Length..^"/result".Length]), b);
        }
        return Fail(404, $"No route for {method} {path}.");
    }

    // ------- sign-in -------

    JsonObject SignIn(string? tenantId = null)
    {
        var s = new Session { TenantId = tenantId, Access = Random() };
        var refresh = Random();
        _access[s.Access] = s;
        _refresh[refresh] = s;
        return new JsonObject { ["accessToken"] = s.Access, ["refreshToken"] = refresh };
    }

    JsonObject Welcome(string phone) => new()
    {
        ["tokens"] = SignIn(), ["user"] = new JsonObject { ["name"] = "Stand-in User", ["phone"] = phone }, ["tenants"] = Tenants(),
    };

    Reply Approve(JsonObject b)
    {
        var code = b["code"]?.ToString();
        var phone = b["phone"]?.ToString();
        var p = _pairings.Values.FirstOrDefault(x => code != null && x.Code == code);
        if (p != null) { p.Approved = true; return Ok(new JsonObject { ["ok"] = true }); }
        var v = _verifications.Values.FirstOrDefault(x => phone != null && x.Phone == phone);
        if (v != null) { v.Approved = true; return Ok(new JsonObject { ["ok"] = true }); }
        return Fail(404, "Nothing waits for that code or phone.");
    }

    Reply PairStart()
    {
        var id = Random(8);
        var p = new Pairing { Secret = Random(), Code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString() };
        _pairings[id] = p;
        return Ok(new JsonObject
        {
            ["pairingId"] = id, ["deviceSecret"] = p.Secret, ["code"] = p.Code,
            ["expiresAt"] = DateTime.UtcNow.AddMinutes(10).ToString("o"), ["qr"] = "zenvivo://pair?code=" + p.Code,
        });
    }

    Reply PairPoll(JsonObject b)
    {
        if (!_pairings.TryGetValue(Str(b, "pairingId"), out var p) || p.Secret != Str(b, "deviceSecret")) return Fail(404, "No such pairing.");
        if (!p.Approved) return Ok(new JsonObject { ["status"] = "pending" });
        _pairings.Remove(Str(b, "pairingId"));
        var r = Welcome("");
        r["status"] = "approved";
        return Ok(r);
    }

    Reply VerifyStart(JsonObject b)
    {
        var phone = Str(b, "phone");
        if (phone.Length < 8) return Fail(400, "Not a phone number.");
        var id = Random(8);
        _verifications[id] = new Verification { Phone = phone };
        return Ok(new JsonObject
        {
            ["verificationId"] = id, ["phone"] = phone, ["expiresAt"] = DateTime.UtcNow.AddMinutes(10).ToString("o"), ["pollAfterMs"] = 1500,
            ["sms"] = new JsonObject { ["to"] = "+10000000000", ["link"] = "sms:+10000000000?body=" + id },
        });
    }

    Reply VerifyCheck(JsonObject b)
    {
        if (!_verifications.TryGetValue(Str(b, "verificationId"), out var v) || v.Phone != Str(b, "phone")) return Fail(400, "No such verification.");
        if (!v.Approved) return Ok(new JsonObject { ["status"] = "pending" });
        _verifications.Remove(Str(b, "verificationId"));
        var r = Welcome(v.Phone);
        r["status"] = "verified";
        return Ok(r);
    }

    Reply Refresh(JsonObject b)
    {
        if (!_refresh.Remove(Str(b, "refreshToken"), out var s)) return Fail(401, "This sign-in has ended.");
        _access.Remove(s.Access);
        return Ok(SignIn(s.TenantId));
    }

    Reply Logout(JsonObject b, string? token)
    {
        if (_refresh.Remove(Str(b, "refreshToken"), out var s)) _access.Remove(s.Access);
        if (token != null) _access.Remove(token);
        return Ok(new JsonObject { ["ok"] = true });
    }

    // ------- companies and links -------

    string TenantsFile => Path.Combine(dataDir, "tenants.json");

    JsonArray Tenants() => File.Exists(TenantsFile) ? JsonNode.Parse(File.ReadAllText(TenantsFile)) as JsonArray ?? [] : [];

    JsonObject? Tenant(string id) => Tenants().OfType<JsonObject>().FirstOrDefault(t => Str(t, "id") == id);

    void SaveTenants(JsonArray ts) => File.WriteAllText(TenantsFile, ts.ToJsonString(Indented));

    JsonObject AddTenant(string name, string? gstin)
    {
        if (name.Trim().Length == 0) throw new InvalidDataException("A company needs a name.");
        var ts = Tenants();
        var t = new JsonObject { ["id"] = "t-" + Random(6), ["name"] = name.Trim(), ["role"] = "owner", ["isDefault"] = ts.Count == 0, ["gstin"] = gstin };
        ts.Add(t);
        SaveTenants(ts);
        return t;
    }

    /// <summary>The tenant with a session scoped to it, as creating and switching answer.</summary>
    Reply Scoped(JsonObject tenant)
        => Ok(new JsonObject { ["tenant"] = new JsonObject { ["id"] = Str(tenant, "id"), ["name"] = Str(tenant, "name") }, ["tokens"] = SignIn(Str(tenant, "id")) });

    Reply SwitchTenant(string id)
    {
        var ts = Tenants();
        if (ts.OfType<JsonObject>().All(t => Str(t, "id") != id)) return Fail(404, "No such company.");
        foreach (var t in ts.OfType<JsonObject>()) t["isDefault"] = Str(t, "id") == id;
        SaveTenants(ts);
        return Scoped(Tenant(id)!);
    }

    Reply LinkCompany(JsonObject b)
    {
        if (legacy) return Fail(404, "No route for POST /tally/link-company.");
        JsonObject? tenant;
        if (b["newCompany"] is JsonObject nc) tenant = AddTenant(Str(nc, "name"), nc["gstin"]?.ToString());
        else tenant = Tenant(Str(b, "tenantId"));
        if (tenant == null) return Fail(404, "No such company.");
        return Issue(Str(tenant, "id"), Str(b, "deviceName"), tenant);
    }

    /// <summary>A new connector key for the tenant; the same device's earlier key stops working.</summary>
    Reply Issue(string tenantId, string device, JsonObject? tenant)
    {
        var old = _keys.Where(k => k.Value.TenantId == tenantId && k.Value.Device == device).Select(k => k.Key).ToList();
        foreach (var k in old) _keys.Remove(k);
        var key = "zk_" + Random();
        var c = new Connector { Id = "c-" + Random(6), TenantId = tenantId, Device = device };
        _keys[key] = c;
        var r = new JsonObject { ["connectorId"] = c.Id, ["apiKey"] = key, ["reused"] = old.Count > 0 };
        if (tenant != null) r["tenant"] = new JsonObject { ["id"] = Str(tenant, "id"), ["name"] = Str(tenant, "name") };
        return Ok(r);
    }

    // ------- ingest -------

    Reply Ingest(string tenantId, string kind, JsonObject b)
    {
        var dir = Path.Combine(dataDir, "received", tenantId);
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, $"{++_received:D4}-{kind}.json"), b.ToJsonString(Indented));
        int created = 0, updated = 0, skipped = 0;
        var errors = new JsonArray();
        HashSet<string> Seen(string list)
            => _seen.TryGetValue(tenantId + "/" + list, out var seen) ? seen : _seen[tenantId + "/" + list] = new(StringComparer.OrdinalIgnoreCase);
        void Count(string list, string what)
        {
            foreach (var x in (b[list] as JsonArray ?? []).OfType<JsonObject>())
            {
                var id = Str(x, "guid");
                if (id.Length == 0) { skipped++; errors.Add(new JsonObject { ["name"] = x["name"]?.ToString(), ["error"] = what + " without a guid" }); }
                else if (Seen(list).Add(id)) created++;
                else updated++;
            }
        }
        switch (kind)
        {
            case "ledgers": Count("ledgers", "ledger"); break;
            case "vouchers": Count("vouchers", "voucher"); break;
            case "balances":
                // A piece after the first (replace=false) adds to its period.
                if (Seen("balances").Add(Str(b, "from") + ".." + Str(b, "to"))) created++;
                else if (b["replace"]?.GetValue<bool>() != false) updated++;
                break;
            case "manifest":
            case "masters":
                return Ok(new JsonObject { ["ok"] = true });
            default: return Fail(404, $"No route for POST /tally/ingest/{kind}.");
        }
        return Ok(new JsonObject { ["created"] = created, ["updated"] = updated, ["skipped"] = skipped, ["errors"] = errors });
    }

    // ------- outbox -------

    string OutboxFile(string tenantId, string suffix = "") => Path.Combine(dataDir, "outbox", tenantId + suffix + ".json");

    JsonArray Read(string file) => File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonArray ?? [] : [];

    Reply Claim(string tenantId, bool writesEnabled)
    {
        var done = Read(OutboxFile(tenantId, ".done")).OfType<JsonObject>().Select(d => Str(d, "id")).ToHashSet();
        var jobs = writesEnabled ? Read(OutboxFile(tenantId)).OfType<JsonObject>().Where(j => !done.Contains(Str(j, "id"))).Take(10) : [];
        return Ok(new JsonObject
        {
            ["vouchers"] = new JsonArray(jobs.Select(j => j.DeepClone()).ToArray()),
            ["reconcileRequestedAt"] = Tenant(tenantId)?["reconcileRequestedAt"]?.DeepClone(),
        });
    }

    Reply Result(string tenantId, string id, JsonObject b)
    {
        if (Read(OutboxFile(tenantId)).OfType<JsonObject>().All(j => Str(j, "id") != id)) return Fail(404, "No such write job.");
        var done = Read(OutboxFile(tenantId, ".done"));
        b["id"] = id;
        b["at"] = DateTime.UtcNow.ToString("o");
        done.Add(b.DeepClone());
        File.WriteAllText(OutboxFile(tenantId, ".done"), done.ToJsonString(Indented));
        return Ok(new JsonObject { ["ok"] = true });
    }

    // ------- updates -------

    Reply Latest()
    {
        var f = Path.Combine(dataDir, "connector", "latest.json");
        return File.Exists(f) ? Ok(JsonNode.Parse(File.ReadAllText(f))!) : Fail(404, "No release.");
    }

    Reply Download(string file)
    {
        var f = Path.Combine(dataDir, "connector", Path.GetFileName(file));
        return Path.GetFileName(file) != "latest.json" && File.Exists(f) ? new Reply(200, null, File.ReadAllBytes(f)) : Fail(404, "No such file.");
    }

    public void Dispose() { try { _listener.Stop(); _listener.Close(); } catch { } }
}
