// Stand-in for the ZenviVo cloud service (see CloudServer). Usage: --port 8790 --data <folder> [--legacy]
using CloudStandIn;

int port = 8790;
string data = "cloud-data";
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port") port = int.Parse(args[++i]);
    else if (args[i] == "--data") data = args[++i];
}
using var server = new CloudServer(data, legacy: args.Contains("--legacy"));
server.Start(port);
Console.WriteLine($"Cloud stand-in on http://127.0.0.1:{port}/api/v1, data {Path.GetFullPath(data)}. Ctrl+C stops it.");
var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
await stop.Task;
