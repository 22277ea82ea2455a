// Shared test helpers: a throwaway home folder and free loopback ports.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TallyConnector.Tests;

public sealed class TempHome : IDisposable
{
    public string Path { get; } = Directory.CreateTempSubdirectory("tc-test-").FullName;
    public void Dispose() { try { Directory.Delete(Path, true); } catch { } }
    public static implicit operator string(TempHome h) => h.Path;
}

public static class Net
{
    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    /// <summary>Polls until the condition holds or the time runs out.</summary>
    public static async Task<bool> Until(Func<bool> ok, int ms = 20_000)
    {
        for (var t = 0; t < ms; t += 100) { if (ok()) return true; await Task.Delay(100); }
        return ok();
    }

    /// <summary>A one-route HTTP server whose answer is worked out per request from its bytes.</summary>
    public static HttpListener Scripted(int port, Func<byte[], string> answer)
    {
        var l = new HttpListener();
        l.Prefixes.Add($"http://127.0.0.1:{port}/");
        l.Start();
        _ = Task.Run(async () =>
        {
            while (l.IsListening)
            {
                HttpListenerContext c;
                try { c = await l.GetContextAsync(); } catch { break; }
                using var ms = new MemoryStream();
                c.Request.InputStream.CopyTo(ms);
                var b = Encoding.UTF8.GetBytes(answer(ms.ToArray()));
                c.Response.OutputStream.Write(b);
                c.Response.Close();
            }
        });
        return l;
    }
}

/// <summary>
/// A connector home wired to a Tally stand-in on a free port, holding a copy of the sample
/// company, as the start would join them.
/// </summary>
public sealed class Rig : IDisposable
{
    public const string SampleKey = "5a1e0c3e-0000-4000-8000-000000000001";
    public readonly TempHome Home = new();
    public readonly TempHome Data = new();
    public readonly int TallyPort = Net.FreePort();
    public TallyStandIn.TallyServer? Tally;
    public readonly TempHome CloudData = new();
    public CloudStandIn.CloudServer? Cloud;
    public readonly string CloudServer;

    /// <param name="cloud">Start the cloud stand-in too (legacy: as an older server).</param>
    public Rig(bool tallyUp = true, bool cloud = false, bool legacy = false)
    {
        TallyConnector.Core.Store.LocalStore.BalanceDelayMs = 0;
        CopyDir(Path.Combine(RepoRoot, "stubs", "TallyStandIn", "sample"), Data);
        if (tallyUp) StartTally();
        var port = Net.FreePort();
        CloudServer = $"http://127.0.0.1:{port}/api/v1";
        if (!cloud) return;
        Cloud = new CloudStandIn.CloudServer(CloudData, legacy);
        Cloud.Start(port);
    }

    /// <summary>What a phone app or the test does to the cloud stand-in.</summary>
    public async Task StandIn(string route, object body)
    {
        using var http = new HttpClient();
        (await http.PostAsync(CloudServer + route, new StringContent(System.Text.Json.JsonSerializer.Serialize(body)))).EnsureSuccessStatusCode();
    }

    public void WriteCloud(string rel, object data)
    {
        var f = Path.Combine(CloudData, rel);
        Directory.CreateDirectory(Path.GetDirectoryName(f)!);
        File.WriteAllText(f, System.Text.Json.JsonSerializer.Serialize(data));
    }

    public static string RepoRoot
    {
        get
        {
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent!;
            return d.FullName;
        }
    }

    public void StartTally() { Tally = new TallyStandIn.TallyServer(Data); Tally.Start(TallyPort); }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(d.Replace(from, to));
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) File.Copy(f, f.Replace(from, to), true);
    }

    /// <summary>Opens another company in the stand-in: a copy of the sample under a new name and guid.</summary>
    public string OpenCopy(string name, string guid)
    {
        var dir = Path.Combine(Data, name);
        CopyDir(Path.Combine(Data.Path, "Sample Traders"), dir);
        var c = Path.Combine(dir, "Company.xml");
        File.WriteAllText(c, File.ReadAllText(c).Replace("Sample Traders", name).Replace(SampleKey, guid).Replace("29ABCDE1234F1Z5", ""));
        return dir;
    }

    /// <summary>settings.json and links.json, then the engine as the start creates it.</summary>
    public TallyConnector.Core.Engine Engine(params string[] linked)
    {
        File.WriteAllText(Path.Combine(Home, "settings.json"), System.Text.Json.JsonSerializer.Serialize(new { tallyPort = TallyPort, cashflowServer = CloudServer }));
        var box = new TallyConnector.Core.SecretBox(Home);
        var links = linked.ToDictionary(k => k, k => new { apiKeyProtected = box.Protect("key-" + k, "connector-key"), server = CloudServer, tallyName = k, tenantId = "t-" + k, tenantName = k });
        File.WriteAllText(Path.Combine(Home, "links.json"), System.Text.Json.JsonSerializer.Serialize(links));
        return new TallyConnector.Core.Engine(Home);
    }

    public string CompanyDir(string key = SampleKey) => Path.Combine(Home, "companies", key);

    public void Dispose() { Tally?.Dispose(); Cloud?.Dispose(); Home.Dispose(); Data.Dispose(); CloudData.Dispose(); }
}
