/*
 * Fixed identity, version and server addresses shared by the code; ping answers report AppId and
 * Version.
 */
namespace TallyConnector.Core;

public static class Meta
{
    public const string Product = "Tally Connector";
    public const string AppId = "TallyConnector";
    public const string Exe = "TallyConnector.exe";
    public const string Publisher = "Sample Publisher Ltd";
    public const string Version = "1.13.2";
    public const string DefaultServer = "https://server.example/api/v1";
    /// <summary>
    /// Servers bind, and clients probe, in this order.
    /// </summary>
    public static readonly int[] Ports = { 47390, 47391, 47392 };
    public static readonly string[] LegacyServers =
    {
        "https://legacy1.example/api/v1",
        "https://legacy2.example/api/v1"
    };
}
