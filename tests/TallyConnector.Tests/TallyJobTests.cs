// The connection check, company rows, syncs, the month check, imports and pausing against the
// Tally stand-in, through Engine as the start joins it.
using System.Text.Json;
using TallyConnector.Core;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;

namespace TallyConnector.Tests;

public class TallyJobTests
{
    /// <summary>
    /// Scans the engine log for a line containing the text, holding a lock on the log list while it
    /// reads.
    /// </summary>
    internal static bool Noted(Engine e, string text) { lock (e.Log) return e.Log.Any(l => l.Text.Contains(text)); }

    /// <summary>
    /// RequestSync must first return a positive number. A sync then counts as done once
    /// LastFinishedAt differs from the value read before the request and no sync is still running,
    /// with up to 60 seconds allowed.
    /// </summary>
    internal static async Task SyncAndWait(Engine e, string? key = Rig.SampleKey)
    {
        var before = e.LastFinishedAt;
        Assert.True(e.RequestSync(key) > 0);
        Assert.True(await Net.Until(() => e.LastFinishedAt != before && !e.SyncRunning, 60_000));
    }

    [Fact]
    public async Task ConnectionCheckNotesConnectedOpenedAndUnreachable()
    {
        using var rig = new Rig();
        var e = rig.Engine();
        // The sample data holds one open company, and the connection note names the host and port
        // the rig chose.
        await e.RefreshCompaniesAsync();
        Assert.True(e.TallyConnected);
        Assert.Equal("Sample Traders", Assert.Single(e.TallyCompanies).Name);
        Assert.True(Noted(e, "Connected to TallyPrime at 127.0.0.1:" + rig.TallyPort + " — 1 company open."));

        // A copy under a new name and guid shows up on the next refresh. It is noted as not
        // connected because this engine was built with no links.
        rig.OpenCopy("Second Co", "guid-second");
        await e.RefreshCompaniesAsync();
        Assert.Equal(2, e.TallyCompanies.Count);
        Assert.True(Noted(e, "Company opened in Tally: Second Co — not connected to ZenviVo yet."));

        rig.Tally!.Dispose();
        Assert.True(await Net.Until(() => { e.RefreshCompaniesAsync().Wait(); return !e.TallyConnected; }));
        Assert.True(Noted(e, "TallyPrime not reachable"));
    }

    [Fact]
    public async Task SyncWritesTheLocalCopyWithFinalManifestsAndReadsChangesSince()
    {
        using var rig = new Rig();
        var e = rig.Engine(Rig.SampleKey);
        await e.RefreshCompaniesAsync();
        await SyncAndWait(e);

        var dir = rig.CompanyDir();
        var meta = LocalStore.ReadJson<LocalStore.Meta>(Path.Combine(dir, "meta.json"))!;
        // Counts after the first sync: 3 vouchers, 4 ledgers, 1 stock item and 1 bill. Two of the
        // vouchers fall in November 2026, and the AlterId watermark in state.json is 3.
        Assert.Equal((3, 4, 1, 1), (meta.Vouchers, meta.Ledgers, meta.StockItems, meta.Bills));
        Assert.Equal(2, LocalStore.ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", "20261101.json"))!.Count);
        Assert.True(File.Exists(Path.Combine(dir, "company.json")));
        Assert.True(File.Exists(Path.Combine(dir, "months", "20261201.json")));
        Assert.NotEmpty(Directory.GetFiles(Path.Combine(dir, "balances")));
        Assert.Equal(3, LocalStore.ReadJson<LocalStore.SyncState>(Path.Combine(dir, "state.json"))!.AlterId);
        Assert.True(Noted(e, "Sample Traders: 4 ledgers, 1 items, 3 vouchers saved"));

        // The first sync checks every month; only the latest manifest is final.
        var manifests = Directory.GetFiles(Path.Combine(dir, "manifests")).Order().Select(f => LocalStore.ReadJson<LocalStore.Manifest>(f)!).ToList();
        Assert.True(manifests.Count >= 2);
        Assert.True(manifests[^1].Final);
        Assert.All(manifests.SkipLast(1), m => Assert.Null(m.Final));
        // The first full month check also stamps ManifestCheckedAt on the company's settings.
        Assert.NotNull(e.Settings.Companies[Rig.SampleKey].ManifestCheckedAt);

        // A voucher entered in June, before the months a sync reads anyway, is found through
        // the changed-since read.
        var june = new WriteVoucher { Id = "w1", VoucherType = "Sales", Date = "20260615", Party = "Acme Stores", Kind = "sales",
            Lines = [new() { Ledger = "Acme Stores", Amount = -590 }, new() { Ledger = "Sales", Amount = 590 }] };
        Assert.True((await TallyWriter.ImportAsync(june, "Sample Traders", e.Opts)).Ok);
        await SyncAndWait(e);
        var read = LocalStore.ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", "20260601.json"))!;
        Assert.Equal(590, Assert.Single(read).Lines.Single(l => l.Ledger == "Sales").Amount);
        Assert.Equal(4, LocalStore.ReadJson<LocalStore.SyncState>(Path.Combine(dir, "state.json"))!.AlterId);

        // A sync whose changed-since read fails still reads the latest months, yet keeps the
        // watermark, so the next sync finds an August change made before them.
        foreach (var (id, date) in new[] { ("w2", "20260810"), ("w3", "20261210") })
            Assert.True((await TallyWriter.ImportAsync(new WriteVoucher { Id = id, VoucherType = "Sales", Date = date, Party = "Acme Stores", Kind = "sales",
                Lines = [new() { Ledger = "Acme Stores", Amount = -100 }, new() { Ledger = "Sales", Amount = 100 }] }, "Sample Traders", e.Opts)).Ok);
        using var http = new HttpClient();
        var proxyPort = Net.FreePort();
        using var proxy = Net.Scripted(proxyPort, b => TallyClient.DecodeAnswer(b).Contains("BH Changed")
            ? "<ENVELOPE><LINEERROR>Busy</LINEERROR></ENVELOPE>"
            : TallyClient.DecodeAnswer(http.PostAsync($"http://127.0.0.1:{rig.TallyPort}/", new ByteArrayContent(b)).Result.Content.ReadAsByteArrayAsync().Result));
        // Pointed at the proxy, this sync's changed-since read fails, yet December is still read
        // and ends with two vouchers, w3 among them.
        e.SaveSettings(s => s.TallyPort = proxyPort);
        await SyncAndWait(e);
        Assert.Equal(2, LocalStore.ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", "20261201.json"))!.Count);
        // Back on the real port, the kept watermark lets the changed-since read find w2 in August.
        // That month was not covered by the latest-months read.
        e.SaveSettings(s => s.TallyPort = rig.TallyPort);
        await SyncAndWait(e);
        Assert.Single(LocalStore.ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", "20260801.json"))!);
    }

    [Fact]
    public async Task ScheduledSyncQueuesDueCompaniesButNotPausedOnes()
    {
        using var rig = new Rig();
        rig.OpenCopy("Second Co", "guid-second");
        // Both companies are linked, then the second is paused and the interval is set to 60
        // minutes. Only the sample is left due for scheduling.
        var e = rig.Engine(Rig.SampleKey, "guid-second");
        await e.RefreshCompaniesAsync();
        e.SetPaused("guid-second", true);
        e.SaveSettings(s => s.SyncEveryMin = 60);

        var before = e.LastFinishedAt;
        // The tick queues the due company and starts a sync. Only the sample gets a local folder,
        // and the pause is saved as enabled = false for guid-second in settings.json.
        e.ScheduleTick();
        Assert.True(Noted(e, "Scheduled sync started."));
        Assert.True(await Net.Until(() => e.LastFinishedAt != before && !e.SyncRunning, 60_000));
        Assert.True(File.Exists(Path.Combine(rig.CompanyDir(), "meta.json")));
        Assert.False(Directory.Exists(rig.CompanyDir("guid-second")));
        Assert.True(e.IsPaused("guid-second"));
        Assert.False(JsonDocument.Parse(File.ReadAllText(Path.Combine(rig.Home, "settings.json")))
            .RootElement.GetProperty("companies").GetProperty("guid-second").GetProperty("enabled").GetBoolean());

        // Not due again within the interval.
        e.ScheduleTick();
        // Right after a run within the 60-minute interval, a tick queues nothing.
        Assert.Empty(e.Queue);
    }

    [Fact]
    public async Task CompaniesListOpenOnesAndClosedOnesOnDiskWithTheirLastSync()
    {
        using var rig = new Rig();
        var second = rig.OpenCopy("Second Co", "guid-second");
        var e = rig.Engine(Rig.SampleKey);
        await e.RefreshCompaniesAsync();
        await SyncAndWait(e);
        Directory.Delete(Path.Combine(rig.Data, "Sample Traders"), true);
        Assert.True(await Net.Until(() => { e.RefreshCompaniesAsync().Wait(); return e.TallyCompanies.Count == 1; }));
        Assert.True(Noted(e, "Closed in Tally: Sample Traders"));

        // The rows join open companies with ones known only on disk. The closed sample keeps its
        // key, the 3 vouchers of its last sync and its link, while the open Second Co is unlinked.
        var rows = e.Companies();
        var open = Assert.Single(rows, r => r.InTally);
        Assert.Equal(("Second Co", false), (open.Name, open.Cloud.Linked));
        var closed = Assert.Single(rows, r => !r.InTally);
        Assert.Equal(Rig.SampleKey, closed.Key);
        Assert.Equal(3, closed.LastSync!.Vouchers);
        Assert.True(closed.Cloud.Linked);
    }

    [Fact]
    public async Task ImportCreatesAVoucherThatReadsBackAndRefusesAnUnknownLedger()
    {
        using var rig = new Rig();
        // These options are built directly, so the import and read run without an Engine.
        var o = new TallyOptions("127.0.0.1", rig.TallyPort);
        var v = new WriteVoucher { Id = "w2", VoucherType = "Sales", Date = "20261215", Number = "S/9", Party = "Acme Stores", Kind = "sales",
            Lines = [new() { Ledger = "Acme Stores", Amount = -236 }, new() { Ledger = "Sales", Amount = 236 }] };
        var ok = await TallyWriter.ImportAsync(v, "Sample Traders", o);
        Assert.True(ok.Ok, ok.Error);
        // The returned id "4" comes after the sample's three existing vouchers.
        Assert.Equal("4", ok.TallyVoucherId);
        var month = new List<TallyClient.MonthRead>();
        // Reading December back gives one month read, whose vouchers must include number S/9.
        await TallyClient.ReadVouchersAsync("Sample Traders", "2026-12-01", "2026-12-31", o, m => { month.Add(m); return Task.CompletedTask; });
        Assert.Contains(month.Single().Vouchers, x => x.Number == "S/9");

        v.Lines[1].Ledger = "No Such Ledger";
        var refused = await TallyWriter.ImportAsync(v, "Sample Traders", o);
        Assert.False(refused.Ok);
        Assert.Equal("Ledger 'No Such Ledger' does not exist!", refused.Error);
        Assert.False((await TallyWriter.ImportAsync(v, "Nobody Ltd", o)).Ok);
    }
}
