// Settings and the secret store: SaveSettings' rules, and SecretBox.
using System.Text.Json;
using TallyConnector.Core;

namespace TallyConnector.Tests;

public class SettingsTests
{
    [Fact]
    public void SaveSettingsChecksPortServerAndHost()
    {
        using var home = new TempHome();
        var e = new Engine(home);
        // A port above 65535 and a server that is plain http but not loopback are both refused
        // with ArgumentException. The refused saves leave TallyPort at its 9000 default.
        Assert.Throws<ArgumentException>(() => e.SaveSettings(s => s.TallyPort = 70000));
        Assert.Throws<ArgumentException>(() => e.SaveSettings(s => s.CashflowServer = "http://cloud.example/api/v1"));
        Assert.Equal(9000, e.Settings.TallyPort);

        e.SaveSettings(s => { s.CashflowServer = "http://127.0.0.1:8790/api/v1/"; s.TallyHost = "  "; s.SyncEveryMin = -5; });
        Assert.Equal("http://127.0.0.1:8790/api/v1", e.Settings.CashflowServer);
        Assert.Equal("127.0.0.1", e.Settings.TallyHost);
        Assert.Equal(0, e.Settings.SyncEveryMin);
        Assert.Equal("http://127.0.0.1:8790/api/v1", e.Cloud.Server);

        // Choosing the default server stores null in settings.json, while the cloud client still
        // resolves to the default.
        e.SaveSettings(s => s.CashflowServer = Meta.DefaultServer);
        Assert.Null(e.Settings.CashflowServer);
        var saved = JsonDocument.Parse(File.ReadAllText(Path.Combine(home, "settings.json"))).RootElement;
        Assert.Equal(JsonValueKind.Null, saved.GetProperty("cashflowServer").ValueKind);
        Assert.Equal(Meta.DefaultServer, e.Cloud.Server);
    }

    [Fact]
    public void SecretBoxReadsOnlyItsOwnPurposeAndHome()
    {
        using var home = new TempHome();
        using var other = new TempHome();
        var box = new SecretBox(home);
        // The blob must not contain the plain key. It opens only with the same purpose and a box
        // on the same home, and a non-blob yields null instead of an exception.
        var blob = box.Protect("key-123", "connector-key");
        Assert.DoesNotContain("key-123", blob);
        Assert.Equal("key-123", new SecretBox(home).Unprotect(blob, "connector-key"));
        Assert.Null(box.Unprotect(blob, "account"));
        Assert.Null(new SecretBox(other).Unprotect(blob, "connector-key"));
        Assert.Null(box.Unprotect("not a blob", "connector-key"));
    }
}
