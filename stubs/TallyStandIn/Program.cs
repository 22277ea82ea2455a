// Stand-in for TallyPrime's XML port (see TallyServer). Usage: --port 9000 --data <folder>
using TallyStandIn;

int port = 9000;
string data = "sample";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--data") data = args[i + 1];
}
using var server = new TallyServer(data);
server.Start(port);
Console.WriteLine($"Tally stand-in on http://127.0.0.1:{port}/, data {Path.GetFullPath(data)}. Ctrl+C stops it.");
var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
await stop.Task;
