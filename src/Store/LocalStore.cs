/*
 * Shared pieces of the local store: frozen JSON settings, file-name and JSON file helpers, the
 * shapes written to disk, and a hash of the masters. ReadJson and WriteJson are the file access
 * used by the sync methods of the same partial class. BalancesKey is compared with the key saved
 * in SyncState to decide whether every balance month must be read again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Text.Encodings.Web;
using System.Text.RegularExpressions;
using TallyConnector.Core.Tally;
using static TallyConnector.Core.Tally.TallyClient;

namespace TallyConnector.Core.Store;

public static partial class LocalStore
{
    /// <summary>
    /// Indented output that writes every property, nulls included, unless a property overrides
    /// this, as Manifest's optional fields do. The relaxed encoder leaves non-ASCII names readable
    /// instead of escaping them.
    /// </summary>
    public static readonly JsonSerializerOptions Json = Ready(new() { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, DefaultIgnoreCondition = JsonIgnoreCondition.Never });
    public static readonly JsonSerializerOptions JsonCompact = Ready(new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
    /// <summary>
    /// The reflection-based resolver is set before freezing, because MakeReadOnly refuses options
    /// without one. Frozen options can be shared freely and cannot be changed afterwards.
    /// </summary>
    public static JsonSerializerOptions Ready(JsonSerializerOptions o)
    {
        o.TypeInfoResolver = new DefaultJsonTypeInfoResolver();
        o.MakeReadOnly();
        return o;
    }

    /// <summary>Pause between two month balance reports.</summary>
    public static int BalanceDelayMs = 250;

    /// <summary>
    /// Each run of characters other than letters, digits, underscore, dot or hyphen becomes one
    /// underscore. For example, "a/b  c" gives "a_b_c".
    /// </summary>
    public static string SafeName(string name) => Regex.Replace(name, @"[^\w.-]+", "_");

    /// <summary>
    /// A missing file, a read error or JSON that does not parse all yield null, so callers fall
    /// back to a new object instead of failing.
    /// </summary>
    public static T? ReadJson<T>(string file) where T : class
    {
        try { return File.Exists(file) ? JsonSerializer.Deserialize<T>(File.ReadAllText(file), Json) : null; } catch { return null; }
    }

    public static void WriteJson(string file, object data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
        File.WriteAllText(file, JsonSerializer.Serialize(data, Json));
    }

    /// <summary>Which vouchers a sync reads.</summary>
    public enum History
    {
        /// <summary>Months not saved yet, and the previous month onwards.</summary>
        All,
        /// <summary>As <see cref="All"/>, and also from a month changed in Tally since the last sync.</summary>
        Incremental,
        /// <summary>No vouchers are read.</summary>
        None,
    }

    /// <summary>
    /// Written to meta.json at the end of a sync. The counts come from the masters read in that
    /// sync and from the per-month voucher totals.
    /// </summary>
    public sealed class Meta
    {
        [JsonPropertyName("company")]        public string Company { get; set; } = "";
        [JsonPropertyName("guid")]           public string Guid { get; set; } = "";
        [JsonPropertyName("ledgers")]        public int Ledgers { get; set; }
        [JsonPropertyName("groups")]         public int Groups { get; set; }
        [JsonPropertyName("stockItems")]     public int StockItems { get; set; }
        [JsonPropertyName("bills")]          public int Bills { get; set; }
        /// <summary>Vouchers saved across all months.</summary>
        [JsonPropertyName("vouchers")]       public int Vouchers { get; set; }
        [JsonPropertyName("syncedAt")]       public string? SyncedAt { get; set; }
        [JsonPropertyName("trialBalance")]   public List<TrialBalanceRow> TrialBalance { get; set; } = [];
        /// <summary>Vouchers saved per month.</summary>
        [JsonPropertyName("vouchersPerMonth")] public Dictionary<string, int> VouchersPerMonth { get; set; } = [];
        /// <summary>Whether the last sync also checked that no voucher has been missed and none left behind</summary>
        [JsonIgnore] public bool CheckCompleted { get; set; }
    }

    /// <summary>What a sync remembers between runs.</summary>
    public sealed class SyncState
    {
        /// <summary>
        /// The highest ALTERID seen in saved vouchers or reported by the changed-voucher read. The
        /// next incremental sync looks for changes from here.
        /// </summary>
        [JsonPropertyName("alterId")]     public long? AlterId { get; set; }
        /// <summary>
        /// Hash from BalancesKey, stored only after every pending balance month was saved.
        /// </summary>
        [JsonPropertyName("balancesKey")] public string? BalancesKey { get; set; }
    }

    /// <summary>A saved month: its span and the vouchers cancelled in it.</summary>
    public sealed class MonthInfo
    {
        [JsonPropertyName("from")] public string From { get; set; } = "";
        [JsonPropertyName("to")]   public string To { get; set; } = "";
        [JsonPropertyName("cancelled")] public List<CancelledVoucher> Cancelled { get; set; } = [];
    }

    /// <summary>The ids saved for one month, as the app should read them: with the time the sync read them,
    /// the request that read them, and Final marking the sync that checked the month end to end.</summary>
    public sealed class Manifest
    {
        [JsonPropertyName("from")] public string From { get; set; } = "";
        [JsonPropertyName("to")]   public string To { get; set; } = "";
        /// <summary>
        /// These three are left out of the JSON while null, overriding the options' rule of writing
        /// every property.
        /// </summary>
        [JsonPropertyName("readAt")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public string? ReadAt { get; set; }
        [JsonPropertyName("request")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public string? Request { get; set; }
        [JsonPropertyName("final")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool? Final { get; set; }
        [JsonPropertyName("guids")] public List<string> Guids { get; set; } = [];
    }

    /// <summary>A sync asked to check the whole range, and what the app sent with it.</summary>
    public sealed record ManifestCheck(bool AllMonths, string? Request = null);

    /// <summary>
    /// Phase is "masters", "vouchers", "check" or "balances". The month counts and month key are
    /// filled only in the later phases.
    /// </summary>
    public sealed record Progress(string Phase, int MonthsDone = 0, int MonthsTotal = 0, string? Month = null, int Vouchers = 0, string? Step = null);

    /// <summary>Ledger/stock-item openings and the books-from date, for telling when a saved
    /// month's balances are stale.</summary>
    public static string BalancesKey(Masters m)
    {
        // Each list is sorted by ordinal before hashing, so the same masters in a different order
        // give the same key. "R" with the invariant culture writes amounts identically on every
        // machine.
        var sb = new StringBuilder();
        foreach (var l in m.Ledgers.OrderBy(x => x.Guid, StringComparer.Ordinal))
            sb.Append(l.Guid).Append('|').Append(l.Name).Append('|').Append(l.Parent).Append('|')
              .Append(l.OpeningBalance.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
        foreach (var g in m.Groups.OrderBy(x => x.Name, StringComparer.Ordinal))
            sb.Append(g.Name).Append('|').Append(g.Parent).Append('\n');
        foreach (var i in m.StockItems.OrderBy(x => x.Guid, StringComparer.Ordinal))
            sb.Append(i.Guid).Append('|').Append(i.OpeningValue.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
        // A null books-from date appends nothing.
        sb.Append(m.Company.BooksFrom);
        using var sha = SHA256.Create();
        // Only equality with the saved key matters, so the Base64 SHA-256 of the UTF-8 text is
        // stored rather than the text.
        return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())));
    }
}
