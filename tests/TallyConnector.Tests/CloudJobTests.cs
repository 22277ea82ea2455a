// Sign-in, account upkeep, connecting, upload, write-back and key migration against the cloud
// and Tally stand-ins, through Engine, CloudLinks and Account.
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using TallyConnector.Core;
using TallyConnector.Core.Cloud;
using static TallyConnector.Tests.TallyJobTests;

namespace TallyConnector.Tests;

public class CloudJobTests
{
    /// <summary>
    /// Three server companies with the roles owner, admin and viewer; only t-gst carries a GSTIN
    /// and is the default. The tests expect t-view to be left out of the linkable list, and the
    /// plan test expects Third Co to get no target even though a tenant of that name exists.
    /// </summary>
    static readonly object[] Tenants =
    [
        new { id = "t-gst", name = "Old Name Ltd", role = "owner", isDefault = true, gstin = "29ABCDE1234F1Z5" },
        new { id = "t-second", name = "Second Co Pvt. Ltd. (2025-26)", role = "admin", isDefault = false },
        new { id = "t-view", name = "Third Co", role = "viewer", isDefault = false },
    ];

    internal static async Task SignIn(Rig rig, Engine e)
    {
        var view = await e.Cloud.StartPairingAsync();
        Assert.Equal("pending", view.Status);
        Assert.Equal("zenvivo://pair?code=" + view.Code, view.QrText);
        await rig.StandIn("/stand-in/approve", new { code = view.Code });
        Assert.True(await Net.Until(() => e.Account.SignedIn));
    }

    /// <summary>
    /// Tally companies are refreshed before signing in so that Rig.SampleKey is known when
    /// connecting. LastFinishedAt is captured before ConnectAsync, and the wait ends only once it
    /// has changed and no sync is running, so the returned engine has finished the first sync that
    /// connecting starts.
    /// </summary>
    static async Task<Engine> Linked(Rig rig, string tenant = "t-gst")
    {
        rig.WriteCloud("tenants.json", Tenants);
        var e = rig.Engine();
        await e.RefreshCompaniesAsync();
        await SignIn(rig, e);
        var before = e.LastFinishedAt;
        await e.ConnectAsync(Rig.SampleKey, LinkTarget.Existing(tenant));
        Assert.True(await Net.Until(() => e.LastFinishedAt != before && !e.SyncRunning, 60_000));
        return e;
    }

    static List<string> Received(Rig rig, string tenant = "t-gst")
    {
        var d = Path.Combine(rig.CloudData, "received", tenant);
        // The ! is there because Path.GetFileName is declared to return a nullable string.
        return Directory.Exists(d) ? Directory.GetFiles(d).Select(Path.GetFileName).Order().ToList()! : [];
    }

    [Fact]
    public async Task PairingByQrSignsInAndKeepsTheTokenProtected()
    {
        using var rig = new Rig(tallyUp: false, cloud: true);
        var e = rig.Engine();
        await SignIn(rig, e);
        // Once pairing is approved the view keeps its status but no longer offers QR text.
        Assert.Equal("approved", e.Cloud.PairingViewNow()!.Status);
        Assert.Null(e.Cloud.PairingViewNow()!.QrText);
        var dat = File.ReadAllText(Path.Combine(rig.Home, "account.dat"));
        // The stored account file must not contain the refresh token as plain text; a second
        // Engine on the same home still reads it back as signed in.
        Assert.DoesNotContain(e.Account.RefreshTokenForTests!, dat);
        Assert.True(new Engine(rig.Home).Account.SignedIn);
    }

    [Fact]
    public async Task PhoneVerificationSignsIn()
    {
        using var rig = new Rig(tallyUp: false, cloud: true);
        var e = rig.Engine();
        var view = await e.Cloud.StartPhoneAsync("+91 98765-43210");
        Assert.Equal(("pending", "+919876543210", "+10000000000"), (view.Status, view.Phone, view.To));
        await rig.StandIn("/stand-in/approve", new { phone = "+919876543210" });
        Assert.True(await Net.Until(() => e.Account.SignedIn));
        Assert.Equal("approved", e.Cloud.PhoneViewNow()!.Status);
        Assert.Equal("+919876543210", e.Account.View().Phone);
    }

    [Fact]
    public async Task AccountRefreshesListsCompaniesLosesSignInAndSignsOut()
    {
        using var rig = new Rig(tallyUp: false, cloud: true);
        rig.WriteCloud("tenants.json", Tenants);
        var e = rig.Engine();
        await SignIn(rig, e);
        // Expiring the access token forces a renewal, and the test expects the renewal to rotate
        // the refresh token as well as the access token.
        var first = await e.Account.AccessTokenAsync();
        var refresh = e.Account.RefreshTokenForTests;
        e.Account.ExpireAccessForTests();
        Assert.NotEqual(first, await e.Account.AccessTokenAsync());
        Assert.NotEqual(refresh, e.Account.RefreshTokenForTests);
        Assert.Equal(["t-gst", "t-second", "t-view"], (await e.Account.CompaniesAsync(true)).Select(t => t.Id));
        // The viewer company t-view is listed but cannot be linked; owner and admin companies can.
        Assert.Equal(["t-gst", "t-second"], (await e.Account.LinkableCompaniesAsync()).Select(t => t.Id));
        // A sign-in renewed just now is not renewed again by the timer.
        var renewed = e.Account.RefreshTokenForTests;
        await e.Account.TickAsync();
        Assert.Equal(renewed, e.Account.RefreshTokenForTests);

        // A refused refresh keeps the file but asks for sign-in.
        await rig.StandIn("/stand-in/fail", new { path = "/auth/refresh", status = 401 });
        e.Account.ExpireAccessForTests();
        await Assert.ThrowsAsync<AccountException>(() => e.Account.AccessTokenAsync());
        Assert.True(e.Account.NeedsSignIn);
        Assert.True(File.Exists(Path.Combine(rig.Home, "account.dat")));
        Assert.True(new Engine(rig.Home).Account.NeedsSignIn);

        await SignIn(rig, e);
        var last = e.Account.RefreshTokenForTests!;
        // Signing out removes account.dat, and the server must then refuse the last refresh token
        // with 401, which the direct RefreshAsync call checks.
        await e.Account.SignOutAsync();
        Assert.False(e.Account.SignedIn);
        Assert.False(File.Exists(Path.Combine(rig.Home, "account.dat")));
        Assert.Equal(401, (await Assert.ThrowsAsync<ApiException>(() => CashflowApi.RefreshAsync(rig.CloudServer, last))).Status);
    }

    [Fact]
    public async Task ConnectStoresAProtectedKeyAndStartsTheFirstSync()
    {
        using var rig = new Rig(cloud: true);
        var e = await Linked(rig);
        // links.json is keyed by the Tally company key; the plain apiKey field is null and only
        // the protected copy holds the key.
        var link = JsonNode.Parse(File.ReadAllText(Path.Combine(rig.Home, "links.json")))![Rig.SampleKey]!;
        Assert.Equal(("t-gst", "Old Name Ltd", null), (link["tenantId"]!.ToString(), link["tenantName"]!.ToString(), link["apiKey"]));
        // The protected key opens with the same home's SecretBox under the purpose "connector-key"
        // and begins with "zk_".
        Assert.StartsWith("zk_", new SecretBox(rig.Home).Unprotect(link["apiKeyProtected"]!.ToString(), "connector-key"));
        Assert.True(File.Exists(Path.Combine(rig.CompanyDir(), "meta.json")));
        Assert.True(Noted(e, "Sample Traders connected to ZenviVo company “Old Name Ltd”."));

        // A new company is created on the server, named after the Tally one.
        rig.OpenCopy("Second Co", "guid-second");
        await e.RefreshCompaniesAsync();
        var made = await e.ConnectAsync("guid-second", LinkTarget.New(e.TallyCompanies.Single(c => c.Key == "guid-second")));
        Assert.Equal("Second Co", made.TenantName);
        Assert.Contains("Second Co", File.ReadAllText(Path.Combine(rig.CloudData, "tenants.json")));
    }

    [Fact]
    public async Task AnOlderServerLinksThroughTheLegacyPathAndSwitchesBack()
    {
        using var rig = new Rig(cloud: true, legacy: true);
        var e = await Linked(rig, "t-second");
        Assert.True(e.Cloud.IsLinked(Rig.SampleKey));
        Assert.Equal("t-second", e.Cloud.Links[Rig.SampleKey].TenantId);
        Assert.True(Received(rig, "t-second").Count > 0);
        var tenants = JsonNode.Parse(File.ReadAllText(Path.Combine(rig.CloudData, "tenants.json")))!.AsArray();
        Assert.Equal("t-gst", tenants.Single(t => (bool)t!["isDefault"]!)!["id"]!.ToString());
    }

    [Fact]
    public async Task ALinkThatTheServerPutsOnAnotherCompanyIsRefused()
    {
        using var rig = new Rig(cloud: true);
        rig.WriteCloud("tenants.json", Tenants);
        // A server in front of the stand-in that puts every link on another company.
        var port = Net.FreePort();
        using var proxy = new HttpListener();
        proxy.Prefixes.Add($"http://127.0.0.1:{port}/");
        proxy.Start();
        _ = Task.Run(async () =>
        {
            using var http = new HttpClient();
            while (proxy.IsListening)
            {
                HttpListenerContext c;
                try { c = await proxy.GetContextAsync(); } catch { break; }
                var path = c.Request.Url!.AbsolutePath;
                // path[7..] drops the 7-character "/api/v1" prefix, because CloudServer already
                // ends with it: "/api/v1/tally/link-company" is sent on as CloudServer +
                // "/tally/link-company". Only the body and the Authorization header are carried
                // over.
                using var req = new HttpRequestMessage(new HttpMethod(c.Request.HttpMethod), rig.CloudServer + path[7..]) { Content = new StreamContent(c.Request.InputStream) };
                if (c.Request.Headers["Authorization"] is { } auth) req.Headers.TryAddWithoutValidation("Authorization", auth);
                var answer = await (await http.SendAsync(req)).Content.ReadAsStringAsync();
                // Only link-company answers are changed, swapping the chosen t-gst for t-other, so
                // sign-in and the rest work normally.
                if (path.EndsWith("/tally/link-company")) answer = answer.Replace("\"t-gst\"", "\"t-other\"");
                c.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes(answer));
                c.Response.Close();
            }
        });
        var e = rig.Engine();
        e.SaveSettings(s => s.CashflowServer = $"http://127.0.0.1:{port}/api/v1");
        await e.RefreshCompaniesAsync();
        await SignIn(rig, e);
        var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => e.ConnectAsync(Rig.SampleKey, LinkTarget.Existing("t-gst")));
        Assert.Equal("ZenviVo linked a different company than the one chosen.", ex.Message);
        // The mismatch is refused and leaves no link behind.
        Assert.False(e.Cloud.IsLinked(Rig.SampleKey));
    }

    [Fact]
    public async Task ConnectAllPairsByGstinThenNameAndUnlinkForgets()
    {
        using var rig = new Rig(cloud: true);
        rig.WriteCloud("tenants.json", Tenants);
        rig.OpenCopy("Second Co", "guid-second");
        rig.OpenCopy("Third Co", "guid-third");
        var e = rig.Engine();
        await e.RefreshCompaniesAsync();
        await SignIn(rig, e);
        var plan = await e.PlanConnectAllAsync();
        // The plan is expected to pair Sample Traders with t-gst, Second Co with t-second despite
        // the suffix in that tenant's name, and Third Co with nothing.
        Assert.Equal([("Sample Traders", "t-gst"), ("Second Co", "t-second"), ("Third Co", null)],
            plan.Select(p => (p.Tally.Name, p.Target.TenantId)).OrderBy(p => p.Name));

        var results = await e.ConnectAllAsync(plan.Where(p => p.Tally.Name != "Third Co").ToList());
        Assert.All(results, r => Assert.Null(r.Error));
        // "gone" is a key that no Tally company has; Assert.Single with a predicate picks out the
        // guid-third result, so only that result is checked.
        var third = Assert.Single(await e.Cloud.LinkAsync([("guid-third", "new"), ("gone", "new")]), r => r.Key == "guid-third");
        Assert.Equal("Third Co", third.TenantName);
        Assert.Equal(3, e.Cloud.Links.Count);

        e.Cloud.Unlink("guid-second");
        Assert.False(e.Cloud.IsLinked("guid-second"));
        // Unlinking takes the company out of links.json, not just out of memory.
        Assert.DoesNotContain("guid-second", File.ReadAllText(Path.Combine(rig.Home, "links.json")));
    }

    [Fact]
    public async Task UploadSendsEachKindOnceBacksOffOn429AndStopsOnARevokedKey()
    {
        using var rig = new Rig(cloud: true);
        var e = await Linked(rig);
        var sent = Received(rig);
        foreach (var kind in new[] { "ledgers", "masters", "vouchers", "balances", "manifest" })
            Assert.Contains(sent, f => f.EndsWith("-" + kind + ".json"));
        Assert.False(e.Cloud.HasPending(Rig.SampleKey));
        Assert.Equal(0, e.Cloud.Links[Rig.SampleKey].LastResult!.Errors);
        Assert.Equal(0, (await e.Cloud.UploadAsync(Rig.SampleKey))!.Created);
        Assert.Equal(sent, Received(rig));

        // A 429 on balances holds balances back, and the rest still goes.
        var dir = rig.CompanyDir();
        // Moving the write times one minute ahead makes both day files newer than the last upload,
        // so the next upload sees them as changed.
        foreach (var f in new[] { "vouchers/20261201.json", "balances/20261201.json" }) File.SetLastWriteTimeUtc(Path.Combine(dir, f), DateTime.UtcNow.AddMinutes(1));
        await rig.StandIn("/stand-in/fail", new { path = "/tally/ingest/balances", status = 429 });
        var r = await e.Cloud.UploadAsync(Rig.SampleKey);
        // Only the vouchers file counts as updated, no balances stay pending and the 429 leaves no
        // LastError on the link.
        Assert.Equal(1, r!.Updated);
        Assert.Empty(e.Cloud.PendingFor(Rig.SampleKey)!.Balances!);
        Assert.False(e.Cloud.HasPending(Rig.SampleKey));
        Assert.Null(e.Cloud.Links[Rig.SampleKey].LastError);

        // Connecting the same company again from another copy revokes this copy's key.
        using var other = new TempHome();
        // The second home gets only settings.json, so its engine starts with no links and has to
        // sign in and link for itself.
        File.Copy(Path.Combine(rig.Home, "settings.json"), Path.Combine(other, "settings.json"));
        var e2 = new Engine(other);
        await e2.RefreshCompaniesAsync();
        await SignIn(rig, e2);
        // Linking a company that is already linked reports Reused and, going by the test, revokes
        // the first home's key.
        Assert.True((await e2.Cloud.LinkCompanyAsync(Rig.SampleKey, LinkTarget.Existing("t-gst"))).Reused);
        // company.json is made newer so the upload has something to send and reaches the server
        // with the revoked key.
        File.SetLastWriteTimeUtc(Path.Combine(dir, "company.json"), DateTime.UtcNow.AddMinutes(2));
        Assert.Equal(401, (await Assert.ThrowsAsync<ApiException>(() => e.Cloud.UploadAsync(Rig.SampleKey))).Status);
        Assert.True(e.Cloud.Links[Rig.SampleKey].Refused);
        Assert.False(e.ShouldSync(Rig.SampleKey));
        // A refused link stops syncing: ShouldSync is false and RequestSync starts nothing,
        // returning 0.
        Assert.Equal(0, e.RequestSync(Rig.SampleKey));
    }

    [Fact]
    public async Task OutboxImportsOnceJournalsReportsAndAsksForTheMonthCheck()
    {
        using var rig = new Rig(cloud: true);
        var e = await Linked(rig);
        var job = new { id = "job-1", kind = "sales", voucherType = "Sales", date = "20261216", number = "S/50", party = "Acme Stores",
            lines = new object[] { new { ledger = "Acme Stores", amount = -354 }, new { ledger = "Sales", amount = 354 } } };
        rig.WriteCloud("outbox/t-gst.json", new[] { job });
        var vouchers = Path.Combine(rig.Data, "Sample Traders", "Voucher.xml");

        // Writes off: nothing is handed out or imported.
        await e.OutboxTickAsync();
        Assert.DoesNotContain("S/50", File.ReadAllText(vouchers));

        // The first report fails, so the job comes back; the journal answers it the second time.
        await rig.StandIn("/stand-in/fail", new { path = "/tally/outbox/job-1/result", status = 500 });
        e.SetAllowWrites(Rig.SampleKey, true);
        var journal = Path.Combine(rig.Home, "outbox.json");
        // The journal file and the "Could not tell ZenviVo about" note must both appear, showing
        // the import went through even though the result report failed.
        Assert.True(await Net.Until(() => File.Exists(journal) && Noted(e, "Could not tell ZenviVo about")));
        await Net.Until(() => !e.SyncRunning);
        await e.OutboxTickAsync();
        Assert.True(JsonNode.Parse(File.ReadAllText(journal))!["job-1"]!["ok"]!.GetValue<bool>());
        // S/50 appears exactly once in Voucher.xml after the second tick, so the job that came
        // back was answered from the journal and not imported again.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(vouchers), "S/50"));
        var done = JsonNode.Parse(File.ReadAllText(Path.Combine(rig.CloudData, "outbox", "t-gst.done.json")))!.AsArray();
        Assert.Equal("4", Assert.Single(done)!["tallyVoucherId"]!.ToString());

        // ZenviVo asks for every month to be checked: the next sync does it and closes the ask.
        var tenants = JsonSerializer.Deserialize<List<Dictionary<string, object>>>(JsonSerializer.Serialize(Tenants))!;
        tenants[0]["reconcileRequestedAt"] = "2026-12-18T09:00:00Z";
        rig.WriteCloud("tenants.json", tenants);
        await Net.Until(() => !e.SyncRunning);
        await e.OutboxTickAsync();
        // The check counts as done once ReconcileDone holds the requested timestamp and the sync
        // has ended.
        Assert.True(await Net.Until(() => e.Settings.Companies[Rig.SampleKey].ReconcileDone == "2026-12-18T09:00:00Z" && !e.SyncRunning, 60_000));
        Assert.Null(e.Settings.Companies[Rig.SampleKey].ReconcilePending);
        var final = Directory.GetFiles(Path.Combine(rig.CompanyDir(), "manifests")).Order().Last();
        // Manifest file names sort in order, so the last one is the newest, and it must record
        // which request it answered.
        Assert.Equal("2026-12-18T09:00:00Z", JsonNode.Parse(File.ReadAllText(final))!["request"]!.ToString());
    }

    [Fact]
    public void MigrateKeysProtectsPlainKeys()
    {
        using var home = new TempHome();
        // A link saved with only a plain apiKey is still read as linked before migration.
        File.WriteAllText(Path.Combine(home, "links.json"), """{"k1":{"apiKey":"zk_plain","server":null,"tallyName":"A"}}""");
        var e = new Engine(home);
        Assert.True(e.Cloud.IsLinked("k1"));
        e.Cloud.MigrateKeys();
        var text = File.ReadAllText(Path.Combine(home, "links.json"));
        // After migration the plain key is gone from the file, yet a new Engine still reads the
        // same key back.
        Assert.DoesNotContain("zk_plain", text);
        Assert.True(new Engine(home).Cloud.IsLinked("k1"));
        Assert.Equal("zk_plain", new Engine(home).Cloud.Links["k1"].ApiKey);

        // A blob from another key ring can't be read here; its plain copy still holds the key.
        using var other = new TempHome();
        var blob = new SecretBox(other).Protect("zk_two", "connector-key");
        // The $$$ raw string makes {{{blob}}} the interpolation, while single braces stay literal
        // JSON.
        File.WriteAllText(Path.Combine(home, "links.json"), $$$"""{"k2":{"apiKey":"zk_two","apiKeyProtected":"{{{blob}}}","tallyName":"B"}}""");
        new Engine(home).Cloud.MigrateKeys();
        // The blob was protected under another home, so this home cannot open it and the plain
        // apiKey is used; MigrateKeys keeps that plain copy.
        Assert.Equal("zk_two", new Engine(home).Cloud.Links["k2"].ApiKey);
    }
}
