/*
 * The shapes Engine keeps: settings.json with a record per company, the notes it logs, and the
 * rows and journal entries it hands out. Settings is read and written with LocalStore's JSON
 * options, so the names below are the file's keys.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TallyConnector.Core.Cloud;
using TallyConnector.Core.Store;

namespace TallyConnector.Core;

/// <summary>What settings.json holds.</summary>
public sealed class Settings
{
    [JsonPropertyName("tallyHost")] public string TallyHost { get; set; } = "127.0.0.1";
    [JsonPropertyName("tallyPort")] public int TallyPort { get; set; } = 9000;
    /// <summary>Null means the built-in server.</summary>
    [JsonPropertyName("cashflowServer")] public string? CashflowServer { get; set; }
    [JsonPropertyName("syncEveryMin")] public int SyncEveryMin { get; set; }
    [JsonPropertyName("lastAutoSyncAt")] public string? LastAutoSyncAt { get; set; }
    [JsonPropertyName("autoUpdate")] public bool? AutoUpdate { get; set; }
    [JsonPropertyName("failedUpdate")] public string? FailedUpdate { get; set; }
    [JsonPropertyName("companies")] public Dictionary<string, CompanySettings> Companies { get; set; } = new();
}

/// <summary>One company's record in settings.json.</summary>
public sealed class CompanySettings
{
    [JsonPropertyName("enabled")] public bool? Enabled { get; set; }
    [JsonPropertyName("allowWrites")] public bool? AllowWrites { get; set; }
    [JsonPropertyName("lastError")] public string? LastError { get; set; }
    [JsonPropertyName("historyVersion")] public int? HistoryVersion { get; set; }
    [JsonPropertyName("manifestCheckedAt")] public string? ManifestCheckedAt { get; set; }
    [JsonPropertyName("reconcilePending")] public string? ReconcilePending { get; set; }
    [JsonPropertyName("reconcileDone")] public string? ReconcileDone { get; set; }
}

public sealed record LogEntry(string At, string Level, string Text);

/// <summary>One company as the window lists it.</summary>
public sealed record CompanyRow(string Key, string Name, string Guid, string? BooksFrom, string? Gstin, string? State,
    bool InTally, bool Enabled, bool Paused, LastSyncView? LastSync, string? LastError,
    bool Syncing, LocalStore.Progress? Progress, bool Queued, CloudView Cloud);

public sealed record LastSyncView(string? SyncedAt, int Vouchers, int Ledgers, int StockItems, int Months);

/// <summary>A write job's result, kept in outbox.json.</summary>
public sealed class OutboxDone
{
    [JsonPropertyName("ok")] public bool Ok { get; set; }
    [JsonPropertyName("error")] public string? Error { get; set; }
    [JsonPropertyName("tallyVoucherId")] public string? TallyVoucherId { get; set; }
    [JsonPropertyName("at")] public string? At { get; set; }
}
