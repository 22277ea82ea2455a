// Shared test helpers: a throwaway home folder and free loopback ports.
using System.Net;
using System.Net.Sockets;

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
}
