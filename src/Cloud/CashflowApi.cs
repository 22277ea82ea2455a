/*
 * Holds the shapes that uploads share. ApiException carries an HTTP status and response body for
 * errors shown to the user. UploadContext turns one masters read into lookups by item, unit and
 * ledger name. UploadResult parses each batch's counts and sums them across batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TallyConnector.Core.Cloud;

/// <summary>Every outcome the server (or this client) wants the user to see rather than a stack trace.</summary>
public sealed class ApiException(int status, string message, JsonNode? body = null) : Exception(message)
{
    /// <summary>HTTP status, or 0 when the call never reached the server.</summary>
    public int Status { get; } = status;
    public JsonNode? Body { get; } = body;
    /// <summary>A failed call to <paramref name="path"/>: the server's own message when the body has one, else <paramref name="detail"/>.</summary>
    public ApiException(int status, JsonNode? body, string path, string? detail)
        : this(status, Detail(body, detail) ?? $"ZenviVo answered {status} on {path}", body) { }
    static string? Detail(JsonNode? body, string? detail)
        => detail ?? (body as JsonObject)?["message"]?.ToString() ?? (body as JsonObject)?["error"]?.ToString() ?? (body is JsonValue v ? v.ToString() : null);
}

public sealed class UploadContext
{
    public static UploadContext From(Tally.Masters? m)
    {
        var c = new UploadContext();
        // With no masters, every lookup comes back empty.
        if (m is null) return c;
        foreach (var s in m.StockItems)
        {
            // Item and ledger keys pass through NameKey, so readers must build keys the same way.
            // A later entry with the same key overwrites an earlier one.
            var key = Tally.TallyClient.NameKey(s.Name);
            if (s.Hsn.Length > 0) c.HsnByItem[key] = s.Hsn;
            if (s.GstRate is { } r) c.RateByItem[key] = r;
            if (!string.IsNullOrEmpty(s.Unit)) c.UnitByItem[key] = s.Unit;
        }
        foreach (var u in m.Units)
            if (!string.IsNullOrEmpty(u.Uqc)) c.UqcByUnit[u.Name] = u.Uqc;
        foreach (var l in m.Ledgers)
            c.LedgerByName[Tally.TallyClient.NameKey(l.Name)] = l;
        return c;
    }
    public Dictionary<string, string> HsnByItem { get; } = new();
    public Dictionary<string, double> RateByItem { get; } = new();
    public Dictionary<string, string> UnitByItem { get; } = new();
    public Dictionary<string, string> UqcByUnit { get; } = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, Tally.Ledger> LedgerByName { get; } = new();
}

public sealed record UploadResult(int Created, int Updated, int Skipped, List<JsonNode?> Errors)
{
    public static readonly UploadResult Zero = new(0, 0, 0, new());
    /// <summary>
    /// Counts keep adding up, but errors keep only the first 50 across all batches, so later ones
    /// are dropped.
    /// </summary>
    public UploadResult Add(UploadResult b) => new(Created + b.Created, Updated + b.Updated, Skipped + b.Skipped, Errors.Concat(b.Errors).Take(50).ToList());
    public static UploadResult From(JsonNode? r)
    {
        var o = r as JsonObject;
        // A missing or non-numeric-null count becomes 0, a missing errors array becomes an empty
        // list, and null entries are dropped.
        return new((int?)o?["created"] ?? 0, (int?)o?["updated"] ?? 0, (int?)o?["skipped"] ?? 0,
            (o?["errors"] as JsonArray)?.Where(x => x is not null).Select(x => x).ToList() ?? new());
    }
}
