// The program's start as users run it, and its local control endpoint.
using System.Diagnostics;
using System.Net;
using System.Text.Json;
using TallyConnector.Core;

namespace TallyConnector.Tests;

public class StartTests
{
    /// <summary>
    /// Runs the built connector assembly as its own dotnet process, with the home folder as its
    /// only argument. Output is redirected so the test can read what it printed.
    /// </summary>
    static Process Run(string home)
    {
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.ArgumentList.Add(typeof(Engine).Assembly.Location);
        psi.ArgumentList.Add(home);
        return Process.Start(psi)!;
    }

    [Fact]
    public async Task StartAnswersPingNotesTallyHandsOverAndQuits()
    {
        using var home = new TempHome();
        // Point the connector at a Tally port where nothing listens.
        File.WriteAllText(Path.Combine(home, "settings.json"), JsonSerializer.Serialize(new { tallyPort = Net.FreePort() }));
        using var first = Run(home);
        try
        {
            string? url = null;
            // Until takes a synchronous condition, so FindRunningAsync is blocked on with .Result.
            // Polling stops once some port in Meta.Ports answers, and the lambda captures that
            // url.
            Assert.True(await Net.Until(() => (url = LocalServer.FindRunningAsync(Meta.Ports).Result) != null));
            using var http = new HttpClient();
            var tray = JsonDocument.Parse(await http.GetStringAsync(url + "/api/tray")).RootElement;
            Assert.Equal("ok", tray.GetProperty("status").GetString());

            // A second start on the same home must exit within 20 seconds and print that it is
            // already running. The log checks below then expect the first instance to note "Asked
            // to show".
            using var second = Run(home);
            Assert.True(second.WaitForExit(20_000));
            Assert.Contains("already running", second.StandardOutput.ReadToEnd());

            var logs = Path.Combine(home, "logs");
            // Joins the text of every file in the logs folder. It yields an empty string until the
            // folder exists, so polling can begin before the first log write.
            var log = () => Directory.Exists(logs) ? string.Join("", Directory.GetFiles(logs).Select(File.ReadAllText)) : "";
            Assert.True(await Net.Until(() => log().Contains("TallyPrime not reachable")));
            Assert.True(await Net.Until(() => log().Contains("Asked to show")));

            // Quit goes through the control endpoint and the first process must exit. The finally
            // kills it only if it is still alive, so a failed assertion leaves no process running.
            Assert.True(await LocalServer.PostAsync(url!, "/api/quit"));
            Assert.True(first.WaitForExit(20_000));
        }
        finally { if (!first.HasExited) first.Kill(); }
    }

    [Fact]
    public async Task ControlEndpointRefusesWrongHostMissingHeaderAndUnknownPath()
    {
        // Two free ports are taken and the first is then occupied by another listener. Start must
        // skip it and bind the second, which server.Port confirms.
        int taken = Net.FreePort(), free = Net.FreePort();
        using var blocker = new HttpListener();
        blocker.Prefixes.Add($"http://127.0.0.1:{taken}/");
        blocker.Start();
        using var server = LocalServer.Start([taken, free]);
        Assert.Equal(free, server.Port);
        var quits = 0;
        server.OnQuit += () => quits++;
        using var http = new HttpClient();
        var url = $"http://127.0.0.1:{free}";

        using var wrongHost = new HttpRequestMessage(HttpMethod.Get, url + "/api/ping");
        wrongHost.Headers.Host = "evil.example";
        // A page that rebinds its own name to 127.0.0.1 is refused (by the listener or the handler).
        Assert.False((await http.SendAsync(wrongHost)).IsSuccessStatusCode);
        // Plain HttpClient requests lack the header that LocalServer.PostAsync sends, so show and
        // quit answer 403. An unknown path fails even through PostAsync.
        Assert.Equal(HttpStatusCode.Forbidden, (await http.GetAsync(url + "/api/show")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await http.PostAsync(url + "/api/quit", new StringContent("{}"))).StatusCode);
        Assert.False(await LocalServer.PostAsync(url, "/api/nothing"));
        // The pause gives any wrongly accepted quit time to raise OnQuit before the count is
        // checked.
        await Task.Delay(300);
        Assert.Equal(0, quits);

        // WaitForVersionAsync succeeds only when a port reports the expected version. Asked for
        // another version, it waits out the one-second timeout and returns false.
        Assert.True(await LocalServer.WaitForVersionAsync([free], Meta.Version, TimeSpan.FromSeconds(5)));
        Assert.False(await LocalServer.WaitForVersionAsync([free], "0.0.1", TimeSpan.FromSeconds(1)));
    }
}
