namespace TallyConnector.Core.Tally
{
    /// <param name="TimeoutMs">Default 120s.</param>
    public sealed record TallyOptions(
        string Host = "127.0.0.1",
        int  Port   = 9000,
        int  TimeoutMs = 120_000);
}
