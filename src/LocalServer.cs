/*
 * Runs a small HTTP listener on the first free loopback port from a list and answers in JSON. The
 * ping and tray routes are open GETs, while show and quit need a POST carrying X-TC: 1 and raise
 * the OnShow and OnQuit events. The static helpers act as clients of another copy:
 * FindRunningAsync probes each port's ping, WaitForVersionAsync repeats that probe until a given
 * version answers, and PostAsync sends control actions with the required header. Dispose stops the
 * listener, which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace TallyConnector.Core;

/// <summary>Tiny local control endpoint on 127.0.0.1. Control actions need a custom header a webpage cannot
/// set without a CORS preflight, which the server rejects.</summary>
public sealed class LocalServer : IDisposable
{
    public int Port { get; private set; }
    public event Action? OnShow;
    public event Action? OnQuit;

    /// <summary>
    /// Tries the ports in order with a fresh instance each time, because a listener that failed to
    /// start is closed and cannot be reused. With ports 47390 and 47391, if 47390 is taken the
    /// returned server has Port 47391.
    /// </summary>
    public static LocalServer Start(IEnumerable<int> ports)
    {
        foreach (int p in ports)
        {
            var s = new LocalServer();
            try
            {
                s._listener.Prefixes.Add($"http://127.0.0.1:{p}/");
                s._listener.Start();
                s.Port = p;
                // Not awaited, so Start returns as soon as the port is bound while requests are
                // accepted in the background.
                s.LoopAsync();
                return s;
            }
            catch (HttpListenerException) { s._listener.Close(); }
        }
        // Also reached for an empty list, which leaves the port list in the message empty.
        throw new IOException("None of the ports " + string.Join(", ", ports) + " is free.");
    }

    private async Task LoopAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContextAsync throws once Dispose stops or closes the listener, and breaking there
            // is what ends the loop.
            try { ctx = await _listener.GetContextAsync(); }
            catch { break; }
            // Each request runs on the thread pool, so a slow handler does not hold up accepting
            // the next one, and the events fire on pool threads.
            _ = Task.Run(() => Handle(ctx));
        }
    }

    private void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        var res = ctx.Response;
        // Every route ends in exactly one Send, and it always closes the response even when the
        // write fails because the client has gone.
        void Send(int code, object body)
        {
            byte[] b = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(body));
            res.StatusCode = code;
            res.ContentType = "application/json; charset=utf-8";
            res.Headers["Cache-Control"] = "no-store";
            res.ContentLength64 = b.Length;
            try { res.OutputStream.Write(b, 0, b.Length); } catch { }
            finally { res.Close(); }
        }

        string host = req.Headers["Host"] ?? "";
        if (host != $"127.0.0.1:{Port}" && host != $"localhost:{Port}") { Send(403, new { error = "wrong host" }); return; }

        string path = req.Url?.AbsolutePath ?? "/";
        if (req.HttpMethod == "GET" && path == "/api/ping") { Send(200, new { app = Meta.AppId, version = Meta.Version }); return; }
        if (req.HttpMethod == "GET" && path == "/api/tray") { Send(200, new { status = "ok", tooltip = Meta.Product }); return; }

        // Anything other than the two GETs needs POST and X-TC exactly "1", so a GET to /api/show
        // gets 403 rather than 404.
        if (req.HttpMethod != "POST" || req.Headers["X-TC"] != "1") { Send(403, new { error = "missing header" }); return; }
        if (path == "/api/show") { OnShow?.Invoke(); Send(200, new { ok = true }); return; }
        // The 200 reply is sent and closed first, and OnQuit fires about 100 ms later so the
        // caller still receives its answer.
        if (path == "/api/quit") { Send(200, new { ok = true }); _ = Task.Delay(100).ContinueWith(_ => OnQuit?.Invoke()); return; }
        Send(404, new { error = "not found" });
    }

    /// <summary>Find a running Tally Connector on the control ports. Returns its base URL, or null.</summary>
    public static async Task<string?> FindRunningAsync(IEnumerable<int> ports)
    {
        using var http = new HttpClient { Timeout = TimeSpan.FromMilliseconds(1500) };
        foreach (int p in ports)
        {
            try
            {
                string json = await http.GetStringAsync($"http://127.0.0.1:{p}/api/ping");
                // A refused connection, a 1.5 s timeout, a non-JSON body or another app's ping all
                // fall through to the next port, so the first port answering with this AppId wins.
                if (JsonDocument.Parse(json).RootElement.TryGetProperty("app", out var a) && a.GetString() == Meta.AppId)
                    return $"http://127.0.0.1:{p}";
            }
            catch { }
        }
        return null;
    }

    /// <summary>Poll ping until an instance reports the expected version, or the timeout passes.</summary>
    public static async Task<bool> WaitForVersionAsync(IEnumerable<int> ports, string version, TimeSpan timeout)
    {
        using var http = new HttpClient { Timeout = TimeSpan.FromMilliseconds(1500) };
        // The deadline is checked only between passes, so with three silent ports a pass can take
        // up to 4.5 s plus the 1 s pause. A zero or negative timeout returns false without
        // probing.
        var until = DateTime.UtcNow + timeout;
        while (DateTime.UtcNow < until)
        {
            foreach (int p in ports)
            {
                try
                {
                    using var doc = JsonDocument.Parse(await http.GetStringAsync($"http://127.0.0.1:{p}/api/ping"));
                    // GetProperty throws when app or version is absent, and the catch treats that
                    // as a non-match.
                    if (doc.RootElement.GetProperty("app").GetString() == Meta.AppId
                        && doc.RootElement.GetProperty("version").GetString() == version) return true;
                }
                catch { }
            }
            await Task.Delay(1000);
        }
        return false;
    }

    /// <summary>POST a control action to a running instance. Returns true if it accepted.</summary>
    public static async Task<bool> PostAsync(string baseUrl, string path)
    {
        try
        {
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
            using var req = new HttpRequestMessage(HttpMethod.Post, baseUrl + path)
            {
                Content = new StringContent("{}", System.Text.Encoding.UTF8, "application/json"),
            };
            req.Headers.Add("X-TC", "1");
            using var resp = await http.SendAsync(req);
            // Any non-2xx answer, such as the 403 for a wrong host or the 404 for an unknown path,
            // gives false, as does any exception.
            return resp.IsSuccessStatusCode;
        }
        catch { return false; }
    }

    public void Dispose() { try { _listener.Stop(); _listener.Close(); } catch { } }

    private readonly HttpListener _listener = new HttpListener();
}
