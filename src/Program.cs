/*
 * The start of the windowless back end: hands over to a copy already running, else creates the
 * engine, the updater and the local control endpoint, sets them going and waits for quit (the
 * endpoint's /api/quit or Ctrl+C). Notes go to the console and to home/logs.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TallyConnector.Core;
using TallyConnector.Core.Update;

var home = args.Length > 0 ? Path.GetFullPath(args[0])
    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Meta.AppId);

// A second start only asks the running copy to show itself.
if (await LocalServer.FindRunningAsync(Meta.Ports) is { } running)
{
    await LocalServer.PostAsync(running, "/api/show");
    Console.WriteLine($"{Meta.Product} is already running at {running}.");
    return;
}

var logs = Path.Combine(home, "logs");
Directory.CreateDirectory(logs);
var logLock = new object();
void LogLine(string line)
{
    lock (logLock)
    {
        Console.WriteLine(line);
        try { File.AppendAllText(Path.Combine(logs, $"{DateTime.UtcNow:yyyy-MM-dd}.log"), line + Environment.NewLine); } catch { }
    }
}

var engine = new Engine(home, LogLine);
// Only the installed Windows app replaces itself; here a new version is downloaded and left ready.
engine.Updater = new Updater(engine, Meta.Version, Path.Combine(home, "updates"), false, null);
engine.Updater.Start();

using var server = LocalServer.Start(Meta.Ports);
var quit = new TaskCompletionSource();
server.OnQuit += () => quit.TrySetResult();
server.OnShow += () => engine.Note("info", "Asked to show the window; this back end has none.");
Console.CancelKeyPress += (_, e) => { e.Cancel = true; quit.TrySetResult(); };

engine.Start();
engine.Note("info", $"{Meta.Product} {Meta.Version} listening on http://127.0.0.1:{server.Port}, home {home}.");
await quit.Task;

engine.Updater.Stop();
engine.Stop();
engine.Note("info", "Stopped.");
