/*
 * Defines the JSON shapes saved for a cloud link and the view records shown while linking. Link is
 * read and written with System.Text.Json. ApiKey and ProtectedFor never reach JSON. PlainApiKey
 * and ProtectedApiKey map to "apiKey" and "apiKeyProtected", and each is left out when null, so a
 * saved file may hold either form. Uploaded and LastResult nest inside Link, and the records are
 * immutable results and screen states.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Cloud;

public sealed class Link
{
    /// <summary>
    /// Excluded from JSON and internal, so it lives only in memory and only code in this assembly
    /// can see it.
    /// </summary>
    [JsonIgnore]
    internal string? ProtectedFor;

    [JsonIgnore]
    public string? ApiKey { get; set; }

    [JsonPropertyName("apiKey")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? PlainApiKey { get; set; }

    [JsonPropertyName("apiKeyProtected")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? ProtectedApiKey { get; set; }

    /// <summary>
    /// Unlike the strings below, Server has no default, so JSON without "server" leaves it null.
    /// </summary>
    [JsonPropertyName("server")] public string Server { get; set; }
    [JsonPropertyName("tallyName")] public string TallyName { get; set; } = "";
    [JsonPropertyName("tenantId")] public string TenantId { get; set; } = "";
    [JsonPropertyName("tenantName")] public string TenantName { get; set; } = "";
    [JsonPropertyName("connectorId")] public string ConnectorId { get; set; } = "";
    [JsonPropertyName("linkedAt")] public string? LinkedAt { get; set; }
    [JsonPropertyName("uploaded")] public Uploaded Uploaded { get; set; } = new();
    [JsonPropertyName("lastUploadAt")] public string? LastUploadAt { get; set; }
    [JsonPropertyName("lastError")] public string? LastError { get; set; }
    [JsonPropertyName("lastResult")] public LastResult? LastResult { get; set; }
    /// <summary>
    /// Nullable so that an unset value is not written at all, while an explicit false still is.
    /// </summary>
    [JsonPropertyName("refused")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool? Refused { get; set; }
}

public sealed class Uploaded
{
    [JsonPropertyName("masters")] public double Masters { get; set; }
    /// <summary>
    /// Each dictionary starts empty, so a freshly constructed Link always has non-null maps to add
    /// to.
    /// </summary>
    [JsonPropertyName("months")] public Dictionary<string, double> Months { get; set; } = new();
    [JsonPropertyName("balances")] public Dictionary<string, double> Balances { get; set; } = new();
    [JsonPropertyName("manifests")] public Dictionary<string, double> Manifests { get; set; } = new();
}

public sealed class LastResult
{
    [JsonPropertyName("created")] public int Created { get; set; }
    [JsonPropertyName("updated")] public int Updated { get; set; }
    [JsonPropertyName("skipped")] public int Skipped { get; set; }
    [JsonPropertyName("errors")] public int Errors { get; set; }
}

public sealed record Tenant(string Id, string Name, string Role, bool IsDefault, string? Gstin = null);

public sealed record PairingView(string Status, string? QrText, string? Code, string? ExpiresAt, string? Error, string? User);

public sealed record PhoneView(
    string Status,
    string? QrText,
    string? To,
    string? Phone,
    string? Link,
    string? Whatsapp,
    string? ExpiresAt,
    string? Error);

public sealed record LinkResult(string? Key, string? TenantName, bool Reused, string? Error);
