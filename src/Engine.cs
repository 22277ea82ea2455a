/*
 * Runs the connector's background work without a window. Timers poll the accounting program for
 * open companies, probe the internet, start scheduled syncs and collect write jobs from the cloud
 * service. Every read and upload goes through one queue, drained by DrainAsync: it reads a company
 * into its folder with LocalStore.SyncCompanyAsync, then sends pending data through CloudLinks.
 * Reads of the accounting program are funnelled through CheckTallyAsync, and outbox imports wait
 * while SyncRunning is true, so only one request is outstanding at a time. Settings persist in
 * settings.json, and each state change calls Changed so a view can redraw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.RegularExpressions;
using TallyConnector.Core.Cloud;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;
using TallyConnector.Core.Update;
using static TallyConnector.Core.Store.LocalStore;

namespace TallyConnector.Core;

/// <summary>The whole app, without a window: Tally, the local copy, scheduling.</summary>
public sealed class Engine
{
    /// <summary>
    /// Timer periods used by Start; the outbox and account timers have their own first delays of 10
    /// and 20 seconds.
    /// </summary>
    const int TallyEveryMs = 15_000;
    const int InternetEveryMs = 60_000;
    const int ScheduleEveryMs = 30_000;
    const int OutboxEveryMs = 30_000;
    // While a sync runs, the periodic Tally check is skipped if the last one
    // is younger than this.
    public static int SyncCheckEveryMs { get; set; } = 30_000;

    // How often, in hours, every month of a company is checked against Tally.
    public static double ManifestCheckEveryHours = 24;
    /// <summary>
    /// Used only by CheckInternetAsync; the 5-second timeout makes an unreachable network report
    /// offline well within one 60-second tick.
    /// </summary>
    static readonly HttpClient Probe = new() { Timeout = TimeSpan.FromSeconds(5) };

    readonly string _settingsFile;
    readonly Action<string> _logFile;
    /// <summary>
    /// The read in flight, set and cleared only under _checkLock, so that later callers can await
    /// it instead of starting another.
    /// </summary>
    Task? _check;
    public string Home { get; }

    /// <summary>
    /// SaveSettings replaces this reference whole, while SetCompanyFlag, DrainAsync and
    /// NoteRecheckRequest edit it in place and write the file themselves.
    /// </summary>
    public Settings Settings { get; private set; }
    public List<Company> TallyCompanies { get; private set; } = [];
    public bool TallyConnected { get; private set; }
    public string? TallyError { get; private set; }
    /// <summary>
    /// Null until the first check ends; CheckTallyOnceAsync uses that to skip opened/closed notes
    /// on the very first listing.
    /// </summary>
    public string? TallyCheckedAt { get; private set; }
    /// <summary>True while the next Tally answer won't have come yet.</summary>
    public bool TallyChecking { get; private set; } = true;
    /// <summary>
    /// Null until the first probe finishes; ScheduleTick treats null as "maybe online" and still
    /// tries uploads.
    /// </summary>
    public bool? Internet { get; private set; }

    /// <summary>
    /// Entries are either a company key (read, then upload) or "up:" plus a key (upload only); the
    /// list itself is the lock.
    /// </summary>
    public readonly List<string> Queue = [];
    public bool SyncRunning { get; private set; }
    public string? SyncCompany { get; private set; }
    public string SyncLine { get; private set; } = "";
    public Progress? SyncProgress { get; private set; }
    public string? SyncStartedAt { get; private set; }
    public string? LastFinishedAt { get; private set; }

    /// <summary>
    /// Newest first, capped at 200 by Note.
    /// </summary>
    public readonly List<LogEntry> Log = [];

    public CloudLinks Cloud { get; }
    public Account Account { get; }
    public SecretBox Secrets { get; }
    public Updater? Updater { get; set; }
    public event Action? OnChanged;

    public Engine(string home, Action<string>? logFile = null)
    {
        Home = home;
        // With no file logger given, lines only go to Log.
        _logFile = logFile ?? (_ => { });
        _settingsFile = Path.Combine(home, "settings.json");
        // When ReadJson gives null, defaults are used and nothing is written until the first save.
        Settings = ReadJson<Settings>(_settingsFile) ?? new();
        Secrets = new SecretBox(home);
        Account = new(this, Secrets);
        Cloud = new(this, Secrets);
        // Every import answer, kept for diagnosis. Rare and small, so cheap.
        TallyWriter.Trace = (id, request, answer, result) =>
        {
            try
            {
                var d = Path.Combine(Home, "logs", "imports");
                Directory.CreateDirectory(d);
                // The name starts with a UTC timestamp, so sorting names also sorts by time.
                File.WriteAllText(Path.Combine(d, $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{SafeName(id)}-{(result.Ok ? "ok" : "refused")}.xml"),
                    $"<!-- {(result.Ok ? "created" : result.Error)} -->\n<!-- request -->\n{request}\n<!-- Tally answered -->\n{answer}\n");
                // Keeps the 50 newest traces; for example, the 51st file by name is deleted.
                foreach (var old in Directory.GetFiles(d).OrderByDescending(f => f).Skip(50)) File.Delete(old);
            }
            catch { }
        };
    }

    /// <summary>
    /// Sync reads get 120 000 ms; the company listing narrows this to 10 000 with a `with` copy.
    /// </summary>
    public TallyOptions Opts => new(Settings.TallyHost, Settings.TallyPort, 120_000);

    /// <summary>
    /// SafeName turns a key into a usable folder name; Companies and DrainAsync both locate a
    /// company's data through this.
    /// </summary>
    public string DirForKey(string key) => Path.Combine(Home, "companies", SafeName(key));

    public void Changed() => OnChanged?.Invoke();

    public void Note(string level, string text)
    {
        var entry = new LogEntry(DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"), level, text);
        lock (Log)
        {
            Log.Insert(0, entry);
            // After the 201st insert, the one entry at index 200 (the oldest) is removed.
            if (Log.Count > 200) Log.RemoveRange(200, Log.Count - 200);
        }
        // The file logger runs outside the lock, so a slow write doesn't block other notes.
        _logFile(entry.At + " " + level.ToUpperInvariant() + " " + text);
        Changed();
    }

    // ------- reading Tally -------

    /// <summary>One read at a time. Tally rejects a second question while it
    /// is still working on one, so callers that arrive while a read is running
    /// wait for that read instead of asking again.</summary>
    readonly object _checkLock = new();
    /// <summary>
    /// Set after every read, failed or not; while a sync runs it throttles periodic checks.
    /// </summary>
    DateTime _lastCheck = DateTime.MinValue;

    public async Task CheckTallyAsync() => await CheckTallyAsync(false);

    /// <param name="force">Ask even while a sync is running and the last
    /// answer is recent.</param>
    public async Task CheckTallyAsync(bool force)
    {
        // A forced caller that joins someone else's read loops. Round 0 awaits the joined read;
        // round 1 starts its own read or joins again; round 2 returns whatever happened, so it
        // waits at most three times.
        for (var round = 0; ; round++)
        {
            Task read;
            bool fresh;
            // Under one lock the caller either joins the running read, skips, or starts one, so
            // two callers can't both start a read.
            lock (_checkLock)
                if (_check != null && !_check.IsCompleted) { read = _check; fresh = false; }
                else if (!force && SyncRunning && DateTime.UtcNow - _lastCheck < TimeSpan.FromMilliseconds(SyncCheckEveryMs))
                    break;
                else { _check = read = CheckTallyOnceAsync(); fresh = true; read.ContinueWith(t => { lock (_checkLock) if (_check == t) _check = null; }, TaskScheduler.Default); }
            await read;
            // A forced caller that only joined a reading already under way
            // looks again, a few times at most, so a refresh can't spin forever.
            if (fresh || !force || round >= 2) return;
        }
    }

    async Task CheckTallyOnceAsync()
    {
        // Off the caller's thread, which is often the UI one.
        await Task.Yield();
        TallyChecking = true; Changed();
        try
        {
            // The short 10-second cap keeps a stalled listing from holding the 15-second timer's
            // checks back for two minutes.
            var companies = await TallyClient.ListCompaniesAsync(Opts with { TimeoutMs = 10_000 });
            // Noted only on a change from disconnected, so it doesn't repeat every 15 seconds.
            if (!TallyConnected) Note("info", $"Connected to TallyPrime at {Settings.TallyHost}:{Settings.TallyPort} — {companies.Count} compan{(companies.Count == 1 ? "y" : "ies")} open.");
            // The old list is kept so it can be compared with the new one.
            TallyConnected = true; TallyError = null; var before = TallyCompanies; TallyCompanies = companies;
            if (TallyCheckedAt != null) // not the very first check
            {
                // Compared by Key: before {A,B} and now {B,C} gives C opened and A closed.
                var opened = companies.Where(c => before.All(b => b.Key != c.Key)).ToList();
                foreach (var b in before.Where(b => companies.All(c => c.Key != b.Key))) Note("info", "Closed in Tally: " + b.Name);
                foreach (var c in opened)
                {
                    // Only opened companies that are linked, active and not refused are queued.
                    var sync = ShouldSync(c.Key);
                    Note("info", "Company opened in Tally: " + c.Name +
                        (sync ? " — syncing it now." :
                         Cloud.IsLinked(c.Key) ? " (paused)." : " — not connected to ZenviVo yet."));
                    if (sync) RequestSync(c.Key);
                }
            }
        }
        catch (Exception ex)
        {
            // A failed check during a sync isn't a disconnect — Tally was just busy.
            if (!SyncRunning || !TallyConnected)
            {
                // Warned only on the first check or on losing a working connection, so repeated
                // failures stay quiet.
                if (TallyConnected || TallyCheckedAt == null) Note("warn", "TallyPrime not reachable: " + ex.Message);
                TallyConnected = false; TallyError = ex.Message;
            }
        }
        // Updated on success and failure alike, so a failing check also counts for the sync-time
        // throttle.
        _lastCheck = DateTime.UtcNow;
        TallyChecking = false; TallyCheckedAt = DateTime.UtcNow.ToString("o"); Changed();
    }

    /// <summary>
    /// True while a user-asked refresh runs.
    /// </summary>
    public bool Refreshing { get; private set; }

    /// <summary>A look the person asked for: always a fresh answer from Tally.</summary>
    public async Task RefreshCompaniesAsync()
    {
        Refreshing = true; Changed();
        // The finally block clears Refreshing even if the check throws.
        try { await CheckTallyAsync(force: true); }
        finally { Refreshing = false; Changed(); }
    }

    public async Task CheckInternetAsync()
    {
        bool ok;
        try
        {
            using var r = new HttpRequestMessage(HttpMethod.Head, "https://www.google.com/generate_204");
            using var answer = await Probe.SendAsync(r);
            // Any answer below 500, including 4xx, means the network path works; only exceptions
            // and 5xx count as offline.
            ok = (int)answer.StatusCode < 500;
        }
        catch { ok = false; }
        // Changed fires only when the state flips.
        if (ok != Internet) { Internet = ok; Changed(); }
    }

    // ------- what to show -------

    public List<CompanyRow> Companies()
    {
        // Open companies come first and are marked as present in the accounting program.
        var rows = TallyCompanies.Select(c => (c, tally: true)).ToList();
        // Companies already on disk but now closed in Tally still show, so the
        // last data stays visible.
        var co = Path.Combine(Home, "companies");
        if (Directory.Exists(co))
            foreach (var d in Directory.GetDirectories(co))
            {
                // Folders without a readable meta.json are not shown.
                var meta = ReadJson<LocalStore.Meta>(Path.Combine(d, "meta.json"));
                if (meta == null) continue;
                // A folder is matched by its Guid, or by company name when the Guid is empty;
                // unmatched folders are added as closed companies.
                if (rows.All(r => r.c.Key != (string.IsNullOrEmpty(meta.Guid) ? meta.Company : meta.Guid)))
                    rows.Add((new Company { Name = meta.Company, Guid = meta.Guid }, false));
            }
        return rows.Select(r =>
        {
            var c = r.c;
            var key = c.Key;
            // Meta is read again per row, through DirForKey, for both open and closed companies.
            var meta = ReadJson<LocalStore.Meta>(Path.Combine(DirForKey(key), "meta.json"));
            var syncing = SyncRunning && SyncCompany == key;
            return new CompanyRow(key, c.Name, c.Guid, c.BooksFrom, c.Gstin, c.State,
                r.tally, ShouldSync(key), Cloud.IsLinked(key) && IsPaused(key),
                meta == null ? null : new LastSyncView(meta.SyncedAt, meta.Vouchers, meta.Ledgers, meta.StockItems, meta.VouchersPerMonth.Count),
                Settings.Companies.TryGetValue(key, out var s) ? s.LastError : null,
                syncing, syncing ? SyncProgress : null,
                Queue.Contains(key) || Queue.Contains("up:" + key), Cloud.View(key));
        }).ToList();
    }

    // ------- syncing -------

    /// <summary>Queue a company — or, with no key, every open one — to be read
    /// from Tally. Only companies that are linked and not paused are queued.
    /// Returns how many qualified.</summary>
    public int RequestSync(string? key = null)
    {
        // With no key, every currently open company is considered, and each is filtered by
        // ShouldSync.
        List<string> keys = key == null ? TallyCompanies.Select(c => c.Key).ToList() : [key];
        var run = keys.Where(ShouldSync).ToList();
        // A key already queued or currently running is not added twice.
        lock (Queue) foreach (var k in run) if (!Queue.Contains(k) && SyncCompany != k) Queue.Add(k);
        Changed();
        // DrainAsync's semaphore makes an extra start return at once, so calling it here is
        // harmless while another drain is finishing.
        if (!SyncRunning) DrainAsync();
        // The count includes qualifying companies that were already queued.
        return run.Count;
    }

    public bool RequestUpload(string key)
    {
        var from = "up:" + key;
        lock (Queue)
        {
            // Only a linked, active company with nothing queued or running:
            // this uploads what is already on disk, without reading Tally.
            if (!Cloud.IsLinked(key) || IsPaused(key) || Queue.Contains(from) || Queue.Contains(key) || SyncCompany == key) return false;
            Queue.Add(from);
        }
        Changed();
        if (!SyncRunning) DrainAsync();
        return true;
    }

    public async Task DrainAsync()
    {
        // WaitAsync(0) doesn't wait: a second drain returns immediately, and the running loop
        // picks up its items.
        if (!await _drain.WaitAsync(0)) return;
        try
        {
        SyncRunning = true; SyncStartedAt = DateTime.UtcNow.ToString("o"); Changed();
        while (true)
        {
            string key;
            // Items are taken from the head under the lock, first in, first out.
            lock (Queue) { if (Queue.Count == 0) break; key = Queue[0]; Queue.RemoveAt(0); }
            var upload = key.StartsWith("up:");
            if (upload) key = key.Substring(3);  // an upload entry carries its company after the prefix
            SyncCompany = key; SyncLine = "starting…";
            // An upload starts at the ledgers stage; a read starts at masters.
            SyncProgress = upload ? new Progress("upload", 0, 0, null, 0, "ledgers") : new Progress("masters");
            Changed();
            // Checked again here because linking or pausing may have changed while the item
            // waited.
            if (!ShouldSync(key)) continue; // unlinked or paused since it was queued
            if (!upload)
            {
            var c = TallyCompanies.FirstOrDefault(c => c.Key == key);
            if (c == null) { Note("warn", "A company in the queue is no longer open in Tally — skipped."); continue; }
            var started = DateTime.UtcNow;
            try
            {
                Note("info", "Syncing " + c.Name + "…");
                // A company synced before a field was added is read again in full,
                // once. From then on only what changed is read.
                var reread = !Settings.Companies.TryGetValue(key, out var s) || !(s.HistoryVersion >= 5);
                if (reread) Note("info", c.Name + ": reading every month once more, to pick up details added in this version.");
                // A check of every month that ZenviVo asked for.
                var askedFor = s?.ReconcilePending;
                // Every month is checked against Tally when asked for, when it
                // never was, or once the last check is older than
                // ManifestCheckEveryHours.
                var manifest = askedFor != null || !DateTimeOffset.TryParse(s?.ManifestCheckedAt, out var done)
                    || DateTimeOffset.UtcNow - done >= TimeSpan.FromHours(ManifestCheckEveryHours) ? new ManifestCheck(true, askedFor) : null;
                // Status lines arrive through the lambda and progress through hb;
                // History.All on a re-read, History.Incremental otherwise.
                var got = await LocalStore.SyncCompanyAsync(c, Opts, DirForKey(key), l => { SyncLine = l.Trim(); Changed(); }, hb,
                    reread ? History.All : History.Incremental, check: manifest);
                // A successful read clears the company's last error.
                SetCompanyFlag(key, null);
                // The check time is recorded only when the month-by-month check actually finished,
                // so a cut-short check runs again next time.
                if (got.CheckCompleted)
                {
                    var closed = false;
                    lock (_settingsLock)
                    {
                        // The record is created if the company has none yet.
                        var kept = Settings.Companies.TryGetValue(key, out var record) ? record : Settings.Companies[key] = new();
                        kept.ManifestCheckedAt = DateTime.UtcNow.ToString("o");
                        // Only the ask that was pending when this pass began is
                        // closed; one that arrived while it ran stays pending.
                        if (askedFor != null && kept.ReconcilePending == askedFor)
                        {
                            kept.ReconcileDone = askedFor; kept.ReconcilePending = null;
                            closed = true;
                        }
                        // A failed write is ignored; the in-memory values still hold until the next
                        // successful save.
                        try { WriteJson(_settingsFile, Settings); } catch { }
                    }
                    if (closed) Note("info", $"{c.Name}: every month checked with Tally; ZenviVo removes what was deleted there.");
                }
                if (reread)
                {
                    // Only once that pass has finished: if the company failed
                    // halfway, the mark stayed unset and the pass runs again.
                    lock (_settingsLock)
                    {
                        var s2 = Settings.Companies.TryGetValue(key, out var ss) ? ss : Settings.Companies[key] = new();
                        s2.HistoryVersion = 5;
                        try { WriteJson(_settingsFile, Settings); } catch { }
                    }
                }
                Note("ok", $"{c.Name}: {got.Ledgers} ledgers, {got.StockItems} items, {got.Vouchers:N0} vouchers saved ({(int)(DateTime.UtcNow - started).TotalSeconds}s).");
            }
            catch (Exception ex)
            {
                // The error shows on the company's row; continue also skips the upload after a
                // failed read.
                SetCompanyFlag(key, ex.Message);
                Note("error", c.Name + ": " + ex.Message);
                continue;
            }
            }
            // Runs for both read and upload-only entries, and only when the cloud side has
            // something pending.
            if (!Cloud.HasPending(key)) continue;
            // The upload is part of the sync: "sync now" means collect and send
            // in one go. While the upload is waiting on a server this shows in
            // the company's card.
            await UploadNowAsync(key, p => { SyncProgress = p; Changed(); });
        }
        // Cleared only once the queue is empty, so consecutive companies show as one running sync.
        SyncRunning = false; SyncCompany = null; SyncLine = ""; SyncProgress = null; LastFinishedAt = DateTime.UtcNow.ToString("o");
        Changed();
        }
        finally { _drain.Release(); }
        bool more;
        // An item queued after the loop's last look but before the release would otherwise wait,
        // so the drain restarts; otherwise a fresh check runs, since checks were throttled during
        // the sync.
        lock (Queue) more = Queue.Count > 0;
        if (more) DrainAsync(); else CheckTallyAsync();
    }

    async Task UploadNowAsync(string key, Action<Progress> progress)
    {
        // Falls back to the key when the link has no name to show.
        var name = Cloud.Links.TryGetValue(key, out var l) ? l.TallyName : key;
        var started = DateTime.UtcNow;
        try
        {
            var r = await Cloud.UploadAsync(key, progress);
            if (r == null) return; // company no longer linked
            Note("ok", $"{name}: sent to ZenviVo — {r.Created:N0} new, {r.Updated:N0} updated{(r.Skipped > 0 ? $", {r.Skipped} skipped" : "")} ({(int)(DateTime.UtcNow - started).TotalSeconds}s).");
            // At most five refusals are noted, each using its guid and error or message field;
            // with 8 errors that is 5 notes plus "…and 3 more".
            foreach (var e in r.Errors.Take(5))
                Note("warn", $"{name}: ZenviVo refused {e?["guid"]?.ToString() ?? "a record"} — {e?["error"]?.ToString() ?? e?["message"]?.ToString() ?? "no reason given"}");
            if (r.Errors.Count > 5) Note("warn", $"{name}: …and {r.Errors.Count - 5} more refused. See {Path.Combine(Home, "logs")}.");
        }
        catch (Exception ex) { Note("error", $"{name}: upload stopped — {ex.Message}. It continues from here next time."); }
    }

    // ------- what may change, and when -------

    void SetCompanyFlag(string key, string? lastError)
    {
        // This edits Settings in place and writes it directly, skipping SaveSettings' copy and
        // checks; write errors are ignored.
        lock (_settingsLock)
        {
            if (!Settings.Companies.TryGetValue(key, out var s)) Settings.Companies[key] = s = new();
            s.LastError = lastError;
            try { WriteJson(_settingsFile, Settings); } catch { }
        }
    }

    public void ScheduleTick()
    {
        // Held changes go up as soon as the internet is back, even before the
        // next scheduled sync.
        if (!SyncRunning && Internet != false)
            foreach (var key in Cloud.Links.Keys.ToList())
                if (!IsPaused(key) && Cloud.HasPending(key)) RequestUpload(key);
        var every = Settings.SyncEveryMin;
        // A SyncEveryMin of 0 or less turns scheduled syncs off.
        if (every <= 0 || !TallyConnected || SyncRunning) return;
        // With no previous time, MinValue makes the first eligible tick sync.
        var last = DateTimeOffset.TryParse(Settings.LastAutoSyncAt, out var t) ? t : DateTimeOffset.MinValue;
        if (DateTimeOffset.UtcNow - last < TimeSpan.FromMinutes(every)) return;
        // The time is saved before queuing, so the next 30-second tick doesn't start again even
        // when no company qualifies.
        SaveSettings(s => s.LastAutoSyncAt = DateTime.UtcNow.ToString("o"));
        if (RequestSync(null) > 0) Note("info", "Scheduled sync started.");
    }

    /// <summary>Whether a server is the built-in address: the current API or
    /// a name it has had before.</summary>
    public static bool IsDefaultServer(string? u)
    {
        var host = (u ?? "").Trim().TrimEnd('/');
        return string.Equals(host, Meta.DefaultServer, StringComparison.OrdinalIgnoreCase)
            || Meta.LegacyServers.Any(x => string.Equals(host, x, StringComparison.OrdinalIgnoreCase));
    }

    // ------- settings -------

    readonly object _settingsLock = new();

    public void SaveSettings(Action<Settings> patch)
    {
        lock (_settingsLock)
        {
            // Work on a copy and swap it in only once everything checks out; a
            // bad value left half-applied is the worst kind of save.
            var next = JsonSerializer.Deserialize<Settings>(JsonSerializer.Serialize(Settings, Json), Json)!;
            // Remembered to tell whether the connection to the accounting program must be checked
            // again.
            var before = (next.TallyHost, next.TallyPort);
            patch(next);
            if (next.TallyPort is < 1 or > 65535) throw new ArgumentException("The Tally port must be a number between 1 and 65535.");
            // Negative intervals become 0, which disables scheduled syncs.
            next.SyncEveryMin = Math.Max(0, next.SyncEveryMin);
            // A blank host falls back to the loopback address.
            next.TallyHost = string.IsNullOrWhiteSpace(next.TallyHost) ? "127.0.0.1" : next.TallyHost.Trim();
            if (next.CashflowServer != null)
            {
                var s = next.CashflowServer.Trim().TrimEnd('/');
                // Public servers are https. Plain http is only for running your own
                // copy on this machine for development — not a server anyone reaches.
                if (s.Length > 0 && !Regex.IsMatch(s, @"^https://[^\s/]+") && !Regex.IsMatch(s, @"^http://(127\.0\.0\.1|localhost)(:\d+)?(/|$)"))
                    throw new ArgumentException("The ZenviVo address must start with https://");
                // An empty or built-in address is stored as null, meaning "use the default".
                next.CashflowServer = s.Length == 0 || IsDefaultServer(s) ? null : s;
            }
            Settings = next;
            Directory.CreateDirectory(Home);
            WriteJson(_settingsFile, Settings);
            // Forced so that a sync in progress can't delay the check of the new address.
            if ((next.TallyHost, next.TallyPort) != before) CheckTallyAsync(true);
        }
        Changed();
    }

    /// <summary>
    /// A company counts as paused only when Enabled is explicitly false; no record, or null, means
    /// active.
    /// </summary>
    public bool IsPaused(string key) => Settings.Companies.TryGetValue(key, out var s) && s.Enabled == false;

    /// <summary>
    /// Adds to IsLinked and IsPaused that the link was not refused; a link entry missing from Links
    /// counts as not refused.
    /// </summary>
    public bool ShouldSync(string key) => Cloud.IsLinked(key) && !IsPaused(key) && (!Cloud.Links.TryGetValue(key, out var l) || l.Refused != true);
    public bool IsEnabled(Company c) => ShouldSync(c.Key);

    public void SetPaused(string key, bool paused)
    {
        // Resuming stores null rather than true, so the record keeps only the non-default value.
        SaveSettings(s => { if (!s.Companies.TryGetValue(key, out var x)) s.Companies[key] = x = new(); x.Enabled = paused ? false : null; });
        var name = Cloud.Links.TryGetValue(key, out var l) ? l.TallyName : key;
        Note("info", paused ? name + ": paused — not read from Tally or sent until you switch it on." : name + ": syncing again.");
        if (!paused) RequestSync(key);
    }

    public void SetEnabled(string key, bool enabled) => SetPaused(key, !enabled);

    /// <summary>
    /// Writes stay off unless AllowWrites is explicitly true.
    /// </summary>
    public bool AllowsWrites(string key) => Settings.Companies.TryGetValue(key, out var s) && s.AllowWrites == true;

    public void SetAllowWrites(string key, bool on)
    {
        SaveSettings(s => { if (!s.Companies.TryGetValue(key, out var x)) s.Companies[key] = x = new(); x.AllowWrites = on ? true : null; });
        var name = Cloud.Links.TryGetValue(key, out var l) ? l.TallyName : key;
        Note("info", on ? name + ": vouchers made in ZenviVo will now be created in Tally." : name + ": creating vouchers from ZenviVo is off.");
        // Runs the outbox at once so the change takes effect without waiting 30 seconds.
        OutboxTickAsync();
    }

    readonly SemaphoreSlim _outbox = new(1, 1);
    readonly SemaphoreSlim _drain = new(1, 1);

    /// <summary>Collects the vouchers ZenviVo has asked to be written, when the
    /// company opts in and is open in Tally. Each job is imported once and its
    /// result kept in a journal, so later passes report it from there instead
    /// of importing it again. A job Tally refuses is reported as refused.</summary>
    public async Task OutboxTickAsync()
    {
        // A pass already running makes this call return without waiting.
        if (!await _outbox.WaitAsync(0)) return;
        try
        {
            var journalFile = Path.Combine(Home, "outbox.json");
            // The journal is keyed by job Id and survives restarts.
            var journal = ReadJson<Dictionary<string, OutboxDone>>(journalFile) ?? [];
        foreach (var pair in Cloud.Links.ToList())
        {
            var key = pair.Key;
            var link = pair.Value;
            // Links without an API key, or refused ones, are skipped entirely.
            if (string.IsNullOrEmpty(link.ApiKey) || link.Refused == true) continue;
            var company = TallyCompanies.FirstOrDefault(c => c.Key == key);
            // Whether writes can happen now: opted in, not paused, connected, and the company
            // open.
            var open = AllowsWrites(key) && !IsPaused(key) && TallyConnected && company != null;
            var server = string.IsNullOrEmpty(link.Server) ? Cloud.Server : link.Server;
            List<WriteVoucher> vouchers;
            string? recheck;
            // A failed claim skips this company for this pass only.
            try { (vouchers, recheck) = await CashflowApi.ClaimAsync(server, link.ApiKey, open); } catch { continue; }
            if (recheck != null) NoteRecheckRequest(key, link.TallyName, recheck, company != null);
            var created = 0;
            foreach (var v in vouchers)
            {
                ImportResult result;
                // A job the journal marks as done is reported from there without importing again;
                // a journal entry that failed is imported again.
                if (journal.TryGetValue(v.Id, out var done) && done.Ok) result = new ImportResult(true, done.Error, done.TallyVoucherId);
                else
                {
                    // Tally answers one request at a time: wait for a running
                    // sync to finish first.
                    while (SyncRunning) await Task.Delay(2000);
                    result = await TallyWriter.ImportAsync(v, company!.Name, Opts, booksFrom: company.BooksFrom);
                    // The result is journalled before it is reported, so a failed report never
                    // leads to a second import.
                    journal[v.Id] = new OutboxDone { Ok = result.Ok, Error = result.Error, TallyVoucherId = result.TallyVoucherId, At = DateTime.UtcNow.ToString("o") };
                    // Entries older than 30 days are pruned; entries whose time can't be parsed
                    // are kept.
                    foreach (var old in journal.Where(j => DateTimeOffset.TryParse(j.Value.At, out var t) && t < DateTimeOffset.UtcNow.AddDays(-30)).Select(j => j.Key).ToList()) journal.Remove(old);
                    WriteJson(journalFile, journal);
                }
                var what = v.Describe;
                Note(result.Ok ? "ok" : "error", result.Ok
                    ? (company?.Name ?? link.TallyName) + ": " + (v.Action == "alter" ? "applied" : "created") + " " + what + " from ZenviVo."
                    : (company?.Name ?? link.TallyName) + ": Tally refused " + what + " — " + result.Error);
                // If reporting fails, the next pass reports again from the journal.
                try { await CashflowApi.ReportOutboxAsync(server, link.ApiKey, v.Id, result); }
                catch (Exception ex) { Note("warn", "Could not tell ZenviVo about " + what + ": " + ex.Message + ". It is told again next time."); }
                if (result.Ok) created++;
            }
            // Successful writes start a re-read, so the local copy includes the new vouchers.
            if (created > 0) RequestSync(key);
        }
        }
        finally { _outbox.Release(); }
    }

    /// <summary>ZenviVo asks that every month be checked against Tally.
    /// Recorded once, so the same request on every pass costs nothing; the
    /// check runs with the company's next sync, started now when the company
    /// is open in Tally.</summary>
    void NoteRecheckRequest(string key, string name, string requestedAt, bool open)
    {
        if (!ShouldSync(key)) return;
        Settings.Companies.TryGetValue(key, out var kept);
        // Request times are compared as strings; a time already pending or done is ignored.
        if (kept?.ReconcileDone == requestedAt || kept?.ReconcilePending == requestedAt) return;
        SaveSettings(s =>
        {
            if (!s.Companies.TryGetValue(key, out var k)) s.Companies[key] = k = new();
            k.ReconcilePending = requestedAt;
        });
        Note("info", name + ": ZenviVo asked to check every month's vouchers with Tally" + (open ? "" : " — when the company is open in Tally") + ".");
        // A closed company keeps the request pending until its next sync.
        if (open && TallyConnected) RequestSync(key);
    }

    public async Task<LinkResult> ConnectAsync(string key, LinkTarget target)
    {
        // If linking throws, the exception propagates and no sync is queued.
        var r = await Cloud.LinkCompanyAsync(key, target);
        // Linking clears a pause; the record always exists when IsPaused is true.
        if (IsPaused(key)) SaveSettings(s => s.Companies[key].Enabled = null);
        RequestSync(key);           // connect → first read, no separate step
        return r;
    }

    /// <summary>Show what would happen if every company were connected now,
    /// without changing anything. See CloudLinks.PlanConnectAll.</summary>
    public async Task<List<(Company Tally, LinkTarget Target, Tenant? Existing)>> PlanConnectAllAsync()
        => CloudLinks.PlanConnectAll(TallyCompanies, Cloud.IsLinked, await Account.LinkableCompaniesAsync(true));

    /// <summary>Connect every company in the plan that isn't linked yet. A
    /// window that has shown the plan passes it in; otherwise it is made now.
    /// One that fails is reported and the rest carry on.</summary>
    public async Task<List<LinkResult>> ConnectAllAsync(
        List<(Company Tally, LinkTarget Target, Tenant? Existing)>? plan = null)
    {
        plan ??= await PlanConnectAllAsync();
        var results = new List<LinkResult>();
        // Companies linked since the plan was made are skipped.
        foreach (var (c, target, _) in plan.Where(p => !Cloud.IsLinked(p.Tally.Key)))
        {
            try { results.Add(await ConnectAsync(c.Key, target)); }
            catch (Exception ex)
            {
                Note("error", $"{c.Name}: could not connect — {ex.Message}");
                // A failed company still gets a result, with its error message.
                results.Add(new LinkResult(c.Key, null, false, ex.Message));
                // No sign-in means every other company will fail the same way.
                if (ex is AccountException) break;
            }
        }
        return results;
    }

    // ------- life -------

    public void Start()
    {
        Directory.CreateDirectory(Home);
        Note("info", "Started.");
        // ScheduleTick waits for the first check, so it sees TallyConnected.
        CheckTallyAsync().ContinueWith(_ => ScheduleTick());
        CheckInternetAsync();
        _timers.Add(new(a => _ = CheckTallyAsync(), null, TallyEveryMs, TallyEveryMs));
        _timers.Add(new(a => _ = CheckInternetAsync(), null, InternetEveryMs, InternetEveryMs));
        _timers.Add(new(_ => ScheduleTick(), null, ScheduleEveryMs, ScheduleEveryMs));
        _timers.Add(new(a => _ = OutboxTickAsync(), null, 10_000, OutboxEveryMs));
        _timers.Add(new(a => _ = Account.TickAsync(), null, 20_000, AccountEveryMs));
        // One-shot, fired once InternetEveryMs after start.
        _timers.Add(new(_ => Cloud.MigrateKeys(), null, InternetEveryMs, Timeout.Infinite)); // after startup, off the critical path
    }

    /// <summary>
    /// 30 minutes.
    /// </summary>
    const int AccountEveryMs = 30 * 60_000;
    readonly List<Timer> _timers = [];

    public void Stop()
    {
        // Disposing the timers stops future ticks; work already running continues.
        foreach (var t in _timers) t.Dispose();
        _timers.Clear();
        Cloud.CancelSignIn();
    }

    /// <summary>
    /// Progress callback given to SyncCompanyAsync.
    /// </summary>
    void hb(Progress p) { SyncProgress = p; Changed(); }
}
