/*
 * Pairs companies open in the desktop accounting program with companies on the online bookkeeping
 * service, and works out what each pairing still has to upload. Sign-in comes first, by QR pairing
 * or SMS verification. A start call stores transient state, and a timer polls until the server
 * approves or the attempt ends; approval hands the session to the engine's account. Linking then
 * uses that session to get a connector key per company and stores it in Links. Save persists
 * Links, encrypting keys through the SecretBox. PendingFor compares file write times under each
 * company's folder with the link's Uploaded record, while the per-server back-off maps hold
 * balances and manifests back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;

namespace TallyConnector.Core.Cloud;

/// <summary>
/// Links open Tally companies to ZenviVo companies and keeps track of
/// what each link has uploaded. The links live in links.json; connector
/// keys are stored encrypted for the current Windows user.
/// </summary>
public sealed class CloudLinks
{
    /// <summary>
    /// Purpose string passed to both Protect and Unprotect, so a blob is only read back under the
    /// same purpose it was written with.
    /// </summary>
    const string KeyPurpose = "connector-key";
    readonly Engine _engine;
    readonly string _file;
    readonly SecretBox _box;
    /// <summary>
    /// True once no link needs its plain key kept on disk; while false, Save leaves an unchanged
    /// plain key where it is.
    /// </summary>
    bool _keysMigrated;

    /// <summary>
    /// Keyed by the local company key; an entry counts as connected only while its ApiKey is
    /// non-empty.
    /// </summary>
    public Dictionary<string, Link> Links { get; private set; }

    /// <summary>
    /// Per-server times until which balances and manifests are not sent
    /// after a 429. Not persisted.
    /// </summary>
    readonly Dictionary<string, DateTime> _noBalancesUntil = new(), _noManifestsUntil = new();

    /// <summary>
    /// The master snapshot's own per-server back-off, separate from the
    /// balance and manifest back-offs above.
    /// </summary>
    readonly Dictionary<string, DateTime> _noMasterManifestUntil = new();

    /// <summary>
    /// Loads links.json, or starts from an empty map when ReadJson gives null, then fills each
    /// link's in-memory ApiKey.
    /// </summary>
    public CloudLinks(Engine engine, SecretBox box)
    {
        _engine = engine;
        _box = box;
        _file = Path.Combine(engine.Home, "links.json");
        Links = LocalStore.ReadJson<Dictionary<string, Link>>(_file) ?? new Dictionary<string, Link>();
        foreach (var l in Links.Values)
        {
            // New format: the key lives only inside the protected blob.
            // Anything still on the plain field is migrated on a later Save().
            if (l.ProtectedApiKey != null)
            {
                // When the protected blob cannot be read, the plain field is the fallback.
                // ProtectedFor records which key the blob already holds, so Save does not encrypt
                // it again.
                var fromBlob = _box.Unprotect(l.ProtectedApiKey, KeyPurpose);
                l.ApiKey = fromBlob ?? l.PlainApiKey;
                if (l.ApiKey == null)
                    l.LastError = "This PC’s key for the company could not be read (another Windows user?). Connect the company again.";
                else if (fromBlob != null) l.ProtectedFor = l.ApiKey;
            }
            else
            {
                l.ApiKey = l.PlainApiKey; // still plain: read it, migrate on Save()
            }
        }
        // Only a file that still holds a plain key needs MigrateKeys() to
        // rewrite it.
        _keysMigrated = !Links.Values.Any(l => l.PlainApiKey != null);
    }

    /// <summary>
    /// The ZenviVo server this connector talks to: the CashflowServer
    /// setting, or the default server when it is empty.
    /// </summary>
    public string Server =>
        string.IsNullOrEmpty(_engine.Settings.CashflowServer) ? Meta.DefaultServer : _engine.Settings.CashflowServer;

    /// <summary>
    /// Writes every link to links.json after reconciling its key fields. Example: a link with
    /// ApiKey "k2" and ProtectedFor "k1" gets a fresh blob for "k2" and its plain field cleared. A
    /// link whose ApiKey equals its PlainApiKey keeps that plain copy until MigrateKeys sets
    /// _keysMigrated.
    /// </summary>
    public void Save()
    {
        Directory.CreateDirectory(_engine.Home);
        foreach (var l in Links.Values)
        {
            // An empty key clears all three fields, so a removed or unreadable key leaves nothing
            // behind in the file.
            if (string.IsNullOrEmpty(l.ApiKey))
            {
                l.ProtectedApiKey = null;
                l.PlainApiKey = null;
                l.ProtectedFor = null;
            }
            else if (_keysMigrated || l.PlainApiKey == null || l.PlainApiKey != l.ApiKey)
            {
                // Protect is only called when the blob is out of date, so repeated saves of an
                // unchanged key reuse the existing blob.
                if (l.ProtectedFor != l.ApiKey)
                {
                    l.ProtectedApiKey = _box.Protect(l.ApiKey!, KeyPurpose);
                    l.ProtectedFor = l.ApiKey;
                }
                l.PlainApiKey = null;
            }
        }
        LocalStore.WriteJson(_file, Links);
    }

    /// <summary>
    /// Rewrites links.json once so that connector keys still stored in
    /// plain text get encrypted.
    /// </summary>
    public void MigrateKeys()
    {
        // Once a rewrite has succeeded, later calls return at once.
        if (_keysMigrated) return;
        // Set before Save so that Save's condition encrypts every plain key on this pass.
        _keysMigrated = true;
        try
        {
            Save();
            _engine.Note("info", "Connector keys are now stored encrypted for this Windows user.");
        }
        catch (Exception e)
        {
            // Cleared again so that a later call retries the rewrite.
            _keysMigrated = false;
            _engine.Note("warn", "Could not encrypt the stored keys: " + e.Message);
        }
    }

    /// <summary>
    /// A link whose key could not be decrypted has a null ApiKey, so it reads as not linked here
    /// and in AnyLinked.
    /// </summary>
    public bool IsLinked(string key) => Links.TryGetValue(key, out var l) && !string.IsNullOrEmpty(l.ApiKey);

    public bool AnyLinked => Links.Values.Any(l => !string.IsNullOrEmpty(l.ApiKey));

    /// <summary>This computer's name.</summary>
    static string DeviceName => Environment.MachineName;

    /// <summary>
    /// What a new connector is called in ZenviVo.
    /// </summary>
    public static string DeviceLabel => "Tally Connector · " + DeviceName;

    /// <summary>
    /// The session is adopted against the current Server, not against any link's stored server.
    /// </summary>
    void OpenSession(JsonNode r, string phone, string? name)
        => _engine.Account.Adopt(r, phone, name, Server);

    /// <summary>
    /// Stops both timers and drops both kinds of transient state, so neither view is returned
    /// afterwards.
    /// </summary>
    public void CancelSignIn()
    {
        StopPairing();
        StopPhone();
    }

    // ---- connect by scanning a QR code -----------------------------

    public async Task<PairingView> StartPairingAsync()
    {
        // Any earlier pairing and its timer are dropped before the new one starts.
        StopPairing();
        var r = await CashflowApi.StartPairingAsync(Server, DeviceName);
        _pairing = new Pairing
        {
            Id = r["pairingId"]!.ToString(),
            Secret = r["deviceSecret"]!.ToString(),
            Code = r["code"]?.ToString() ?? "",
            ExpiresAt = r["expiresAt"]?.ToString() ?? "",
            QrText = r["qr"]!.ToString(),
        };
        // Polls every 2000 ms, starting after 2000 ms. The returned task is discarded, so
        // PollPairingAsync catches its own errors.
        _pairTimer = new Timer(_ => _ = PollPairingAsync(), null, 2000, 2000);
        _engine.Changed();
        // Not null here, because _pairing was just set.
        return PairingViewNow()!;
    }

    // Transient sign-in state.
    Pairing? _pairing;

    /// <summary>
    /// Runs one polling round. The Polling flag skips a tick that fires while the previous request
    /// is still awaiting, and a non-pending status ends the rounds for good. Approval opens the
    /// session and keeps the pairing so its final status stays visible. Any other non-pending
    /// status, or a passed ExpiresAt, marks the pairing expired.
    /// </summary>
    async Task PollPairingAsync()
    {
        var pr = _pairing;
        if (pr == null || pr.Status != "pending" || pr.Polling) return;
        pr.Polling = true;
        try
        {
            var r = await CashflowApi.PollPairingAsync(Server, pr.Id, pr.Secret);
            var status = r["status"]?.ToString();
            if (status == "approved")
            {
                OpenSession(r, r["user"]?["phone"]?.ToString(), r["user"]?["name"]?.ToString());
                pr.Status = "approved";
                pr.User = r["user"]?["name"]?.ToString();
                StopPairing(keep: true);
            }
            else if (status != "pending" || Expired(pr.ExpiresAt))
            {
                pr.Status = "expired";
                StopPairing(keep: true);
            }
            // A round that got an answer clears any error left by an earlier failed round.
            pr.Error = null;
        }
        catch (ApiException e)
        {
            // Gone for good vs "please retry": a dead pairing (expired, or
            // the id itself is wrong) must stop the loop — but not for every
            // 4xx, or one transient rejection kills a pairing the user was
            // about to approve.
            if (e.Status is 401 or 403 or 404) { pr.Status = "expired"; StopPairing(keep: true); }
            else pr.Error = e.Message;
        }
        catch (Exception e) { pr.Error = e.Message; }
        finally { pr.Polling = false; _engine.Changed(); }
    }

    /// <summary>
    /// A missing or unparseable time never counts as expired, which leaves ending the attempt to
    /// the server's status.
    /// </summary>
    static bool Expired(string? isoTime) =>
        DateTimeOffset.TryParse(isoTime, out var t) && t < DateTimeOffset.UtcNow;

    /// <summary>
    /// With keep set, the object stays so that PairingViewNow can still report its final status.
    /// </summary>
    public void StopPairing(bool keep = false)
    {
        _pairTimer?.Dispose();
        _pairTimer = null;
        if (!keep) _pairing = null;
    }

    /// <summary>
    /// The QR text is withheld once the pairing is no longer pending.
    /// </summary>
    public PairingView? PairingViewNow() => _pairing == null ? null
        : new PairingView(_pairing.Status,
            _pairing.Status == "pending" ? _pairing.QrText : null, _pairing.Code,
            _pairing.ExpiresAt, _pairing.Error, _pairing.User);

    // ---- connect by phone ------------------------------------------

    public async Task<PhoneView> StartPhoneAsync(string phone)
    {
        // Any earlier verification and its timer are dropped first.
        StopPhone();
        // Only spaces and hyphens are removed, so "+1 555-0100" becomes "+15550100"; a null phone
        // becomes an empty string.
        var e164 = (phone ?? "").Replace(" ", "").Replace("-", "");
        var r = await CashflowApi.StartPhoneVerifyAsync(Server, e164);
        // Without an SMS object the verification cannot go on, so the start fails with a message
        // pointing to QR pairing.
        var sms = r["sms"] as JsonObject
            ?? throw new InvalidOperationException("Phone verification has no SMS number configured. Use the QR code from the ZenviVo app instead.");
        _phone = new PhoneV
        {
            Id = r["verificationId"]!.ToString(),
            Phone = r["phone"]?.ToString() ?? e164,
            To = sms["to"]?.ToString() ?? "",
            Link = sms["link"]?.ToString() ?? "",
            Whatsapp = r["whatsapp"]?["link"]?.ToString(),
            ExpiresAt = r["expiresAt"]?.ToString() ?? "",
        };
        // Uses the server's poll interval, floored at 1500 ms: 800 becomes 1500, 3000 stays 3000,
        // and a missing value gives 1500.
        var every = Math.Max(1500, (int?)r["pollAfterMs"] ?? 1500);
        _phoneTimer = new System.Threading.Timer(_ => _ = PollPhoneAsync(), null, every, every);
        _engine.Changed();
        return PhoneViewNow()!;
    }

    // Transient sign-in state; see PollPhoneAsync.
    PhoneV? _phone;

    /// <summary>
    /// Has the same round structure as PollPairingAsync, but the server answers "verified", and the
    /// phone sent is the one stored at start.
    /// </summary>
    async Task PollPhoneAsync()
    {
        var pv = _phone;
        if (pv == null || pv.Status != "pending" || pv.Polling) return;
        pv.Polling = true;
        try
        {
            var r = await CashflowApi.CheckPhoneVerifyAsync(
                Server, pv.Id, pv.Phone, "Tally Connector on " + DeviceName);
            var status = r["status"]?.ToString();
            if (status == "verified")
            {
                // The stored phone, not one taken from the reply, is handed to the session.
                OpenSession(r, pv.Phone, r["user"]?["name"]?.ToString());
                pv.Status = "approved";
                StopPhone(keep: true);
            }
            else if (status != "pending" || Expired(pv.ExpiresAt))
            {
                pv.Status = "expired";
                StopPhone(keep: true);
            }
            pv.Error = null;
        }
        catch (ApiException e)
        {
            // Same split as pairing: 400 and 401 end the verification,
            // anything else may be transient.
            if (e.Status is 400 or 401) { pv.Status = "expired"; StopPhone(keep: true); }
            else pv.Error = e.Message;
        }
        catch (Exception e) { pv.Error = e.Message; }
        finally { pv.Polling = false; _engine.Changed(); }
    }

    /// <summary>
    /// Follows the same keep rule as StopPairing.
    /// </summary>
    public void StopPhone(bool keep = false)
    {
        _phoneTimer?.Dispose();
        _phoneTimer = null;
        if (!keep) _phone = null;
    }

    System.Threading.Timer? _pairTimer, _phoneTimer;

    /// <summary>
    /// The link appears twice; its first copy becomes null once the verification is no longer
    /// pending.
    /// </summary>
    public PhoneView? PhoneViewNow() => _phone == null ? null
        : new PhoneView(_phone.Status,
            _phone.Status == "pending" ? _phone.Link : null,
            _phone.To, _phone.Phone, _phone.Link, _phone.Whatsapp,
            _phone.ExpiresAt, _phone.Error);

    // ---- linking ----------------------------------------------------

    public static string Bare(string name) =>
        System.Text.RegularExpressions.Regex.Replace(
            System.Text.RegularExpressions.Regex.Replace(
                System.Text.RegularExpressions.Regex.Replace(
                    name.ToLowerInvariant(),
                    @"[\(\[\-–\s]*(?:fy\s*)?(?:20)?\d{2}\s*[-–\/]\s*(?:20)?\d{2}[\)\]]*\s*$", ""
                    // Tally emits "&" while ZenviVo names "and" — without
                    // this the same firm never matched on re-link.
                ).Replace("&", " and "), @"\b(pvt|private|ltd|limited|llp|co|company)\b\.?", " "),
            @"[^a-z0-9]+", " ").Trim();

    /// <summary>
    /// The ZenviVo company (one the user owns or administers) that should take a Tally company
    /// over, or null: the GSTIN first, then the bare name — see Bare.
    /// </summary>
    public static Tenant? Suggest(Tally.Company c, IEnumerable<Tenant> tenants)
    {
        // Only companies where the user's role is owner or admin are candidates.
        var ours = tenants.Where(t => t.Role is "owner" or "admin").ToList();
        var gstin = (c.Gstin ?? "").Trim();
        // A GSTIN is tried only when it is exactly 15 characters after trimming, and is compared
        // case-insensitively; anything else goes straight to the name match.
        if (gstin.Length == 15)
        {
            var byGst = ours.FirstOrDefault(t => string.Equals((t.Gstin ?? "").Trim(), gstin, StringComparison.OrdinalIgnoreCase));
            if (byGst != null) return byGst;
        }
        // Bare lowercases the name, strips a trailing year range, turns "&" into "and", drops
        // suffixes such as pvt, ltd and co, and collapses other characters into single spaces.
        // Example: "ABC Traders Pvt. Ltd. (2023-24)" becomes "abc traders" and so matches a tenant
        // named "Abc Traders". A name that reduces to empty matches nothing.
        var bare = Bare(c.Name);
        return bare.Length == 0 ? null : ours.FirstOrDefault(t => Bare(t.Name) == bare);
    }

    /// <summary>
    /// The plan for "Connect all": every open Tally company not yet linked, paired with the ZenviVo
    /// company it should take over (Suggest) or, when there is none, a new one named after it. Pure so
    /// it can be tested without a Tally to login to.
    /// </summary>
    public static List<(Tally.Company Company, LinkTarget Target, Tenant? Match)> PlanConnectAll(
        IEnumerable<Tally.Company> open, Func<string, bool> isLinked, IEnumerable<Tenant> tenants)
    {
        // Tenants are read into a list once, so that Suggest walks the same list for every
        // company.
        var list = tenants.ToList();
        // Companies the caller's predicate reports as linked are left out of the plan.
        return open.Where(c => !isLinked(c.Key))
            .Select(c => { var m = Suggest(c, list); return (c, m != null ? LinkTarget.Existing(m.Id) : LinkTarget.New(c), m); })
            .ToList();
    }

    /// <summary>
    /// Link one open Tally company to a new or existing ZenviVo company. A server without the
    /// link route is served by <see cref="LegacyLinkAsync"/>.
    /// </summary>
    public async Task<LinkResult> LinkCompanyAsync(string key, LinkTarget target)
    {
        // The company must still be open in the engine's list at the moment of the call.
        var company = _engine.TallyCompanies.FirstOrDefault(c => c.Key == key)
            ?? throw new InvalidOperationException("That company is no longer open in Tally.");
        // Uses the account's server and token, which can differ from the Server property.
        var account = _engine.Account; // the shared session
        var token = await account.AccessTokenAsync();
        var server = account.Server;
        string tid, tname, connectorId, apiKey;
        bool reused;
        try
        {
            // The reply must carry the tenant id, connector id and key; a missing one throws
            // before anything is stored.
            var r = await CashflowApi.LinkCompanyAsync(server, token, CashflowApi.LinkCompanyBody(target, company.Name, DeviceLabel));
            tid = r["tenant"]!["id"]!.ToString();
            tname = r["tenant"]!["name"]?.ToString() ?? "";
            connectorId = r["connectorId"]!.ToString();
            apiKey = r["apiKey"]!.ToString();
            // A missing reused flag counts as false.
            reused = (bool?)r["reused"] ?? false;
        }
        catch (ApiException e) when (e.Status == 404 && IsMissingRoute(e))
        {
            // A server that does not have the link route yet.
            (tid, tname, connectorId, apiKey, reused) = await LegacyLinkAsync(server, token, target, company);
        }
        // The server is authoritative about the tenant: a key for a different
        // company must never be stored under this one.
        if (target.TenantId != null && tid != target.TenantId)
            throw new InvalidOperationException("ZenviVo linked a different company than the one chosen.");
        // Replaces any previous link for this key with an empty Uploaded record, so every file
        // counts as pending again.
        Links[key] = new Link
        {
            TallyName = company.Name, TenantId = tid, TenantName = tname,
            ConnectorId = connectorId, ApiKey = apiKey, Server = server,
            LinkedAt = Now(), Uploaded = new Uploaded(),
        };
        // The new key gets encrypted during this Save.
        Save();
        // A company that was truly created invalidates the cached company list.
        if (target.IsNew) account.ForgetCompanies();
        _engine.Note(
            "ok",
            company.Name + " connected to ZenviVo company “" + tname + "”" + (target.IsNew ? " (new)" : "")
                + (reused ? " — took over its existing connector; the old one stops working" : "") + ".");
        _engine.Changed();
        // The error slot is null on success.
        return new LinkResult(key, tname, reused, null);
    }

    /// <summary>
    /// Is this the generic "no matching route" 404 of a server that lacks the link route? Only that
    /// shape earns the legacy path — any other 404 is a real failure and stays one.
    /// </summary>
    static bool IsMissingRoute(ApiException e) => e.Body is JsonObject o
        ? (o["message"]?.ToString() ?? "").IndexOf("route", StringComparison.OrdinalIgnoreCase) >= 0
        // No structured reply at all = the endpoint itself is missing.
        : true;

    /// <summary>
    /// The older way to link, for a server that has not been upgraded: create or switch to the
    /// company, ask for its connector with the scoped token, then switch back to the previous default
    /// company and log the scoped sessions out.
    /// </summary>
    async Task<(string tid, string tname, string connectorId, string apiKey, bool reused)> LegacyLinkAsync(
        string server, string token, LinkTarget target, Tally.Company company)
    {
        // Remembers the default company before the switch so it can be restored. It stays null
        // when the reply has no tenants array or no default.
        var ts = (await CashflowApi.ListCompaniesAsync(server, token))?["tenants"] as JsonArray;
        var before = ts == null ? null
            : Account.ParseTenants(ts).FirstOrDefault(t => t.IsDefault)?.Id;
        // Creating and switching both reply with the tenant and a token pair scoped to it.
        JsonNode r;
        if (target.IsNew)
            r = await CashflowApi.CreateCompanyAsync(server, token, target.NewName ?? company.Name, target.NewGstin);
        else
            r = await CashflowApi.SwitchTenantAsync(server, token, target.TenantId!);
        var tid = r["tenant"]!["id"]!.ToString();
        var tname = r["tenant"]!["name"]?.ToString() ?? "";
        var scoped = r["tokens"]!["accessToken"]!.ToString();
        var scopedRefresh = r["tokens"]?["refreshToken"]?.ToString();
        // The connector is requested with the scoped token; the finally block runs whether that
        // request succeeds or throws.
        try
        {
            var (connectorId, apiKey, reused) =
                await CashflowApi.ConnectorForAsync(server, scoped, company.Name, DeviceLabel);
            return (tid, tname, connectorId, apiKey, reused);
        }
        finally
        {
            // Switches back only when there was a default and it differs from the linked company,
            // then logs that session out. Failures there are swallowed so they cannot replace the
            // result or the original exception.
            if (before != null && before != tid)
            {
                try
                {
                    var back = await CashflowApi.SwitchTenantAsync(server, scoped, before);
                    var backRefresh = back?["tokens"]?["refreshToken"]?.ToString();
                    if (backRefresh != null)
                        await CashflowApi.LogoutAsync(server, back!["tokens"]?["accessToken"]?.ToString(), backRefresh);
                }
                catch { }
            }
            // The scoped session is logged out whenever a refresh token came with it.
            if (scopedRefresh != null) await CashflowApi.LogoutAsync(server, scoped, scopedRefresh);
        }
    }

    /// <summary>
    /// Link several open Tally companies, one call per company. Never stops at the first failure:
    /// every company gets its own result, and a company closed in Tally since the list was read
    /// just fails on its own line.
    /// </summary>
    public async Task<List<LinkResult>> LinkAsync(IEnumerable<(string key, string newOrId)> plan)
    {
        // In the plan, "new" asks for a new company named after the local one; any other value is
        // taken as an existing company id. Example: [("a","new"), ("b","t7")] gives two results,
        // in plan order.
        var results = new List<LinkResult>();
        foreach (var (key, newOrId) in plan)
        {
            var company = _engine.TallyCompanies.FirstOrDefault(c => c.Key == key);
            // A company closed since the plan was made gets a failure result without any network
            // call.
            if (company == null) { results.Add(new(key, null, false, "no longer open in Tally")); continue; }
            try { results.Add(await LinkCompanyAsync(key, newOrId == "new" ? LinkTarget.New(company) : LinkTarget.Existing(newOrId))); }
            catch (Exception e)
            {
                // Each failure is both noted and recorded, and the loop moves on to the next
                // company.
                _engine.Note("error", company.Name + ": could not connect — " + e.Message);
                results.Add(new(key, null, false, e.Message));
            }
        }
        return results;
    }

    /// <summary>
    /// Removes the entry and saves; nothing is sent to the server, and a key that is not linked is
    /// ignored.
    /// </summary>
    public void Unlink(string key)
    {
        if (!Links.TryGetValue(key, out var l)) return;
        Links.Remove(key);
        Save();
        _engine.Note(
            "info",
            l.TallyName + " disconnected from “" + l.TenantName + "”. What was uploaded stays in ZenviVo; this company is no longer read from Tally.");
    }

    // ---- the upload loop --------------------------------------------

    static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

    /// <summary>
    /// Returns the last write time in Unix milliseconds. A missing or unreadable file gives 0, so
    /// it never looks newer than an upload.
    /// </summary>
    static double Mtime(string f)
    {
        try { return File.Exists(f) ? new DateTimeOffset(File.GetLastWriteTimeUtc(f)).ToUnixTimeMilliseconds() : 0; }
        catch { return 0; }
    }

    /// <summary>
    /// Masters holds company.json's write time when that is newer than the last upload, else 0.
    /// Each list holds pairs of an eight-digit file stem and its write time.
    /// </summary>
    public sealed record Pending(double Masters, List<(string Ym, double Mtime)> Months,
        List<(string Ym, double Mtime)>? Balances = null, List<(string Ym, double Mtime)>? Manifests = null);

    /// <summary>
    /// What this linked company has on disk that is newer than what was last uploaded: the masters
    /// (company.json) and the month files of vouchers, balances and manifests. Null when the company
    /// is not linked or its link was refused.
    /// </summary>
    public Pending? PendingFor(string key)
    {
        if (!Links.TryGetValue(key, out var link) || string.IsNullOrEmpty(link.ApiKey)
            // A rejected link is a dead key (renamed company / revoked) — stay
            // blocked until the manager reconnects, not retrying forever in silence.
            || link.Refused == true) return null;
        // All three folders sit under the company's folder, and each one is optional.
        var dir = _engine.DirForKey(key);
        var cm = Mtime(Path.Combine(dir, "company.json"));
        var vdir = Path.Combine(dir, "vouchers");
        // Only files named as eight digits plus ".json" count, in ordinal name order. A file is
        // pending when its write time exceeds the recorded upload time, and an unrecorded stem
        // counts as 0. Example: a stem recorded at 1000 is pending if its file was written at
        // 1500, but not if written at 900.
        var months = Directory.Exists(vdir)
            ? Directory.GetFiles(vdir, "*.json").Select(Path.GetFileName).Where(f => Regex.IsMatch(f!, @"^\d{8}\.json$")).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (ym: f!.Substring(0, 8), mtime: Mtime(Path.Combine(vdir, f!))))
                .Where(m => m.mtime > (link.Uploaded.Months.TryGetValue(m.ym, out var done) ? done : 0))
                .ToList()
            : new List<(string, double)>();
        var bdir = Path.Combine(dir, "balances");
        var balances = Directory.Exists(bdir)
            ? Directory.GetFiles(bdir, "*.json").Select(Path.GetFileName).Where(f => Regex.IsMatch(f!, @"^\d{8}\.json$")).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (ym: f!.Substring(0, 8), mtime: Mtime(Path.Combine(bdir, f!))))
                .Where(m => m.mtime > (link.Uploaded.Balances.TryGetValue(m.ym, out var done) ? done : 0))
                .ToList()
            : new List<(string, double)>();
        // Balances and manifests wait out their server's 429 back-off.
        if (!BalancesAccepted(string.IsNullOrEmpty(link.Server) ? Server : link.Server)) balances.Clear();
        // Manifests follow the same filter and comparison against Uploaded.Manifests.
        var manifests = Directory.Exists(Path.Combine(dir, "manifests"))
            ? Directory.GetFiles(Path.Combine(dir, "manifests"), "*.json").Select(Path.GetFileName).Where(f => Regex.IsMatch(f!, @"^\d{8}\.json$")).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (ym: f!.Substring(0, 8), mtime: Mtime(Path.Combine(dir, "manifests", f!))))
                .Where(m => m.mtime > (link.Uploaded.Manifests.TryGetValue(m.ym, out var done) ? done : 0))
                .ToList()
            : new List<(string, double)>();
        // Uses the link's own server, or Server when the link has none.
        if (!ManifestsAccepted(string.IsNullOrEmpty(link.Server) ? Server : link.Server)) manifests.Clear();
        // The masters are reported by their time only when they are newer than the last upload.
        return new Pending(cm > link.Uploaded.Masters ? cm : 0, months, balances, manifests);
    }

    /// <summary>How long a 429 holds balances, manifests or the master snapshot back on that server.</summary>
    static readonly TimeSpan BackOff = TimeSpan.FromMinutes(15);

    /// <summary>
    /// Sends what PendingFor lists: the masters and their snapshot, then each month's vouchers,
    /// balances and manifests. Each step is recorded in links.json as it ends, so a pass cut short
    /// resumes there. Null when the company is not linked or its link was refused.
    /// </summary>
    public async Task<UploadResult?> UploadAsync(string key, Action<LocalStore.Progress>? progress = null)
    {
        var p = PendingFor(key);
        if (p == null || !Links.TryGetValue(key, out var link)) return null;
        var server = string.IsNullOrEmpty(link.Server) ? Server : link.Server;
        var apiKey = link.ApiKey!;
        var dir = _engine.DirForKey(key);
        var masters = LocalStore.ReadJson<Masters>(Path.Combine(dir, "company.json"));
        List<(string Ym, double Mtime)> balances = p.Balances ?? [], manifests = p.Manifests ?? [];
        var total = UploadResult.Zero;
        var done = 0;
        var steps = (p.Masters > 0 ? 1 : 0) + p.Months.Count + balances.Count + manifests.Count;
        void Step(string step, string? month = null)
            => progress?.Invoke(new LocalStore.Progress("upload", done, steps, month, total.Created + total.Updated, step));
        // A 429 holds that kind back on this server for a while; the pass goes on without it.
        bool TooMany(ApiException e, Dictionary<string, DateTime> until)
        {
            if (e.Status != 429) return false;
            lock (until) until[server] = DateTime.UtcNow + BackOff;
            return true;
        }
        try
        {
            await CashflowApi.CheckKeyAsync(server, apiKey);
            if (p.Masters > 0 && masters != null)
            {
                Step("ledgers");
                total = total.Add(await CashflowApi.UploadMastersAsync(server, apiKey, masters));
                try
                {
                    foreach (var body in CashflowApi.ToMasterManifests(masters))
                        if (MasterManifestsAccepted(server)) await CashflowApi.UploadMasterManifestAsync(server, apiKey, body);
                }
                catch (ApiException e) when (TooMany(e, _noMasterManifestUntil)) { }
                link.Uploaded.Masters = p.Masters; done++; Save();
            }
            var ctx = UploadContext.From(masters);
            foreach (var (m, mtime) in p.Months)
            {
                Step("vouchers", m);
                var vouchers = LocalStore.ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", m + ".json")) ?? [];
                var info = LocalStore.ReadJson<LocalStore.MonthInfo>(Path.Combine(dir, "months", m + ".json"));
                total = total.Add(await CashflowApi.UploadVouchersAsync(server, apiKey, vouchers, m, ctx: ctx, info: info));
                link.Uploaded.Months[m] = mtime; done++; Save();
            }
            try
            {
                foreach (var (m, mtime) in balances)
                {
                    Step("balances", m);
                    var bal = LocalStore.ReadJson<PeriodBalances>(Path.Combine(dir, "balances", m + ".json"));
                    if (bal != null)
                        foreach (var piece in CashflowApi.PeriodPieces(bal)) await CashflowApi.UploadBalancesAsync(server, apiKey, piece);
                    link.Uploaded.Balances[m] = mtime; done++; Save();
                }
            }
            catch (ApiException e) when (TooMany(e, _noBalancesUntil)) { }
            try
            {
                foreach (var (m, mtime) in manifests)
                {
                    Step("manifests", m);
                    var man = LocalStore.ReadJson<LocalStore.Manifest>(Path.Combine(dir, "manifests", m + ".json"));
                    if (man != null) await CashflowApi.UploadManifestAsync(server, apiKey, man);
                    link.Uploaded.Manifests[m] = mtime; done++; Save();
                }
            }
            catch (ApiException e) when (TooMany(e, _noManifestsUntil)) { }
        }
        catch (ApiException e) when (e.Status is 401 or 403)
        {
            // A dead key: the link stays blocked until the company is connected again.
            link.Refused = true; link.LastError = e.Message; Save(); _engine.Changed();
            throw;
        }
        catch (Exception e) { link.LastError = e.Message; Save(); throw; }
        link.LastUploadAt = Now();
        link.LastResult = new LastResult { Created = total.Created, Updated = total.Updated, Skipped = total.Skipped, Errors = total.Errors.Count };
        link.LastError = null;
        Save();
        if (total.Errors.Count > 0)
        {
            var logs = Path.Combine(_engine.Home, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, $"refused-{LocalStore.SafeName(key)}-{DateTime.UtcNow:yyyyMMdd-HHmmss}.json"),
                new JsonArray(total.Errors.Select(x => x?.DeepClone()).ToArray()).ToJsonString(LocalStore.Json));
        }
        return total;
    }

    /// <summary>
    /// Reads under a lock on the map itself. A server with no entry, or with an entry already in
    /// the past, accepts.
    /// </summary>
    bool BalancesAccepted(string server)
    {
        lock (_noBalancesUntil)
            return !_noBalancesUntil.TryGetValue(server, out var t) || t <= DateTime.UtcNow;
    }

    public bool ManifestsAccepted(string server)
    {
        lock (_noManifestsUntil)
            return !_noManifestsUntil.TryGetValue(server, out var t) || t <= DateTime.UtcNow;
    }

    /// <summary>
    /// Null Balances or Manifests lists count as nothing pending.
    /// </summary>
    public bool HasPending(string key)
    {
        var p = PendingFor(key);
        return p != null && (p.Masters > 0 || p.Months.Count > 0 || p.Balances?.Count > 0 || p.Manifests?.Count > 0);
    }

    /// <summary>
    /// Checks the master snapshot's back-off map, separately from the balance and manifest maps.
    /// </summary>
    public bool MasterManifestsAccepted(string server)
    {
        lock (_noMasterManifestUntil)
            return !_noMasterManifestUntil.TryGetValue(server, out var t) || t <= DateTime.UtcNow;
    }

    /// <summary>
    /// An unlinked key gets an all-empty view. A refused link still shows as linked, but with zero
    /// counts, because PendingFor returns null for it.
    /// </summary>
    public CloudView View(string key)
    {
        if (!Links.TryGetValue(key, out var link) || string.IsNullOrEmpty(link.ApiKey))
            return new CloudView(false, null, null, null, null, false, 0, false);
        var p = PendingFor(key);
        return new CloudView(true, link.TenantName, link.LastUploadAt, link.LastError, link.LastResult,
            link.Refused == true, p?.Months.Count ?? 0, p?.Masters > 0);
    }

    /// <summary>
    /// Status starts at "pending" and moves to "approved" or "expired". Polling is set while a
    /// request is in flight, so overlapping ticks return early.
    /// </summary>
    sealed class Pairing
    {
        public string Id = "";
        public string Secret = "";
        public string Code = "";
        public string ExpiresAt = "";
        public string Status = "pending";
        public string QrText = "";
        public string? Error;
        public string? User;
        public bool Polling;
    }

    /// <summary>
    /// Uses the same status values and Polling guard as Pairing. Status reads "approved" once the
    /// server has answered "verified".
    /// </summary>
    sealed class PhoneV
    {
        public string Id = "";
        public string Phone = "";
        public string To = "";
        public string Link = "";
        public string ExpiresAt = "";
        public string Status = "pending";
        public string? Whatsapp;
        public string? Error;
        public bool Polling;
    }
}
