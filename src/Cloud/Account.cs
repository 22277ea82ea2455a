/*
 * Keeps one signed-in session for the cloud cash-flow service. The constructor loads the protected
 * account file, Adopt takes a fresh sign-in answer, and AccessTokenAsync hands out a cached access
 * token or refreshes it under a single-entry lock. If the server refuses a refresh with 401 or
 * 403, the file is marked as needing sign-in rather than deleted, so the name and phone survive.
 * TickAsync renews the sign-in once it is older than RenewEvery, CompaniesAsync caches the company
 * list for two minutes, and SignOutAsync tells the server before clearing memory and deleting the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Nodes;
using TallyConnector.Core.Store;

namespace TallyConnector.Core.Cloud;

/// <summary>The sign-in saved, protected, in account.dat.</summary>
public sealed class AccountFile
{
    [System.Text.Json.Serialization.JsonPropertyName("server")]
    public string Server { get; set; } = "";
    [System.Text.Json.Serialization.JsonPropertyName("refreshToken")]
    public string RefreshToken { get; set; } = "";
    [System.Text.Json.Serialization.JsonPropertyName("name")]
    public string? Name { get; set; }
    [System.Text.Json.Serialization.JsonPropertyName("phone")]
    public string? Phone { get; set; }
    [System.Text.Json.Serialization.JsonPropertyName("signedInAt")]
    public string? SignedInAt { get; set; }
    [System.Text.Json.Serialization.JsonPropertyName("refreshedAt")]
    public string? RefreshedAt { get; set; }
    /// <summary>
    /// The WhenWritingNull setting drops this key while it is null, so a file that never lost its
    /// sign-in has no needsSignIn key and reads back as null. SignedIn treats null the same as
    /// false.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("needsSignIn"), System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
    public bool? NeedsSignIn { get; set; }
}

/// <summary>What the tray menu and reports may show — never a token.</summary>
public sealed record AccountView(bool SignedIn, bool NeedsSignIn, string? Name, string? Phone,
    string? RefreshedAt, string? Error)
{
    /// <summary>A name when there is one, else the masked phone.</summary>
    public string Who =>
        !string.IsNullOrWhiteSpace(Name) ? Name!
        : Phone is { Length: >= 4 } p ? new string('•', Math.Min(6, p.Length - 4)) + p.Substring(p.Length - 4)
        : "your account";
}

/// <summary>
/// Used for sign-in problems meant for the user; TickAsync relies on this type to tell an already
/// recorded sign-in loss apart from a network miss.
/// </summary>
public sealed class AccountException(string m) : Exception(m);

public sealed class Account
{
    /// <summary>How old the last refresh may get before TickAsync renews the sign-in.</summary>
    public static readonly TimeSpan RenewEvery = TimeSpan.FromHours(20);
    /// <summary>An API access token lives this long; refresh a little early and reuse it meanwhile.</summary>
    const int AccessMinutes = 12;
    /// <summary>
    /// Load and Save both pass this same value to the box, which keeps protecting and unprotecting
    /// paired.
    /// </summary>
    const string Purpose = "account";

    readonly Engine _engine;
    readonly SecretBox _box;
    readonly string _file;
    /// <summary>
    /// Lets only one caller refresh at a time, so two callers that both find the access token stale
    /// do not both spend the refresh token. AccessTokenAsync, RefreshAsync and the final clear in
    /// SignOutAsync all take it.
    /// </summary>
    readonly SemaphoreSlim _lock = new(1, 1);
    AccountFile? _data;
    string? _access;
    DateTime _accessUntil;
    /// <summary>The companies the bridge may link, as last read.</summary>
    List<Tenant>? _tenants;
    DateTime _tenantsAt;
    /// <summary>Why we are signed out, to show on the menu — never the token.</summary>
    public string? LastError { get; private set; }

    public Account(Engine engine, SecretBox box)
    {
        _engine = engine;
        _box = box;
        _file = Path.Combine(engine.Home, "account.dat");
        // A missing, unreadable or token-less file leaves _data null, so the account starts signed
        // out.
        _data = Load();
    }

    AccountFile? Load()
    {
        try
        {
            if (!File.Exists(_file)) return null;
            var json = _box.Unprotect(File.ReadAllText(_file).Trim(), Purpose);
            // A null from Unprotect means the file exists but cannot be opened here, and only this
            // case records a reason in LastError; the other failures below return null silently.
            if (json is null) { LastError = "The saved sign-in could not be read on this Windows account. Scan once more to sign in."; return null; }
            var d = JsonSerializer.Deserialize<AccountFile>(json, LocalStore.Json);
            // A file whose refresh token is empty is treated as if there were no file.
            return d is { RefreshToken.Length: > 0 } ? d : null;
        }
        catch { return null; }
    }

    void Save() => Save(_data);
    void Save(AccountFile? data)
    {
        Directory.CreateDirectory(_engine.Home);
        // Null data deletes the file, and a failing delete is ignored so that sign-out still
        // clears memory.
        if (data is null) { try { if (File.Exists(_file)) File.Delete(_file); } catch { } return; }
        // The new text goes to a side file first, so the real file is only replaced once the write
        // has finished.
        var tmp = _file + ".tmp";
        File.WriteAllText(tmp, _box.Protect(JsonSerializer.Serialize(data, LocalStore.JsonCompact), Purpose));
        Compat.MoveOver(tmp, _file);
    }

    /// <summary>
    /// SignedIn and NeedsSignIn never hold together, and with no account data both are false.
    /// </summary>
    public bool SignedIn => _data is { NeedsSignIn: not true };
    public bool NeedsSignIn => _data is { NeedsSignIn: true };
    /// <summary>Which ZenviVo server we are signed in to.</summary>
    public string Server => _data is { Server.Length: > 0 } d ? d.Server : _engine.Cloud.Server;

    public AccountView View() => new(SignedIn, NeedsSignIn, _data?.Name, _data?.Phone, _data?.RefreshedAt, LastError);
    public string? RefreshedAt => _data?.RefreshedAt;

    internal string? RefreshTokenForTests => _data?.RefreshToken;
    internal void ExpireAccessForTests() => _access = null;
    /// <summary>
    /// UTC with milliseconds and a Z suffix, a form that DateTimeOffset.TryParse in TickAsync reads
    /// back.
    /// </summary>
    static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

    /// <summary>The companies a server answer lists.</summary>
    public static List<Tenant> ParseTenants(JsonNode? arr)
        => arr is JsonArray a
            ? a.Where(t => t is not null)
                .Select(t => new Tenant(t!["id"]!.ToString(), t!["name"]?.ToString() ?? "", t!["role"]?.ToString() ?? "",
                                         (bool?)t["isDefault"] ?? false, t["gstin"]?.ToString()))
                .ToList()
            : [];

    /// <summary>A fresh session from a sign-in answer.</summary>
    public void Adopt(JsonNode r, string? phone, string? name, string server)
    {
        var refresh = r["tokens"]?["refreshToken"]?.ToString() ?? "";
        var access = r["tokens"]?["accessToken"]?.ToString();
        // Without a refresh token nothing is saved, and the current session stays as it was.
        if (refresh.Length == 0) throw new AccountException("ZenviVo did not return a sign-in token.");
        // The old account supplies name and phone when the answer leaves them blank, and its token
        // is logged out below.
        var old = _data;
        var next = new AccountFile
        {
            Server = server,
            RefreshToken = refresh,
            Name = string.IsNullOrWhiteSpace(name) ? old?.Name : name,
            Phone = string.IsNullOrWhiteSpace(phone) ? old?.Phone : phone,
            SignedInAt = Now(),
            RefreshedAt = Now(),
        };
        // Saving comes before memory changes, so a failing write throws with the old session still
        // in place.
        Save(next);
        _data = next;
        _access = access;
        _accessUntil = DateTime.UtcNow.AddMinutes(AccessMinutes);
        var tenants = ParseTenants(r["tenants"]);
        // An empty company list in the answer clears the cache instead of storing it, so the next
        // CompaniesAsync asks the server.
        if (tenants.Count > 0)
        {
            _tenants = tenants;
            _tenantsAt = DateTime.UtcNow;
        }
        else
        {
            _tenants = null;
        }
        LastError = null;
        // Skipped when the old session had already lost its sign-in or when the server handed back
        // the same refresh token.
        if (old is not null && old.NeedsSignIn != true && old.RefreshToken != refresh)
            // The replaced token should not linger. Only use the new access
            // token on the same server; otherwise send the refresh token alone.
            CashflowApi.LogoutAsync(
                old.Server,
                old.Server == server ? access : null,
                old.RefreshToken);
        _engine.Note("ok", $"Signed in to ZenviVo as {View().Who}. This PC stays linked to the account.");
    }

    // ---------- Tokens ----------

    /// <summary>A short-lived token for the ZenviVo API; refreshed when old.</summary>
    public async Task<string> AccessTokenAsync()
    {
        await _lock.WaitAsync();
        try
        {
            // Refuses both when there is no account and when the account needs sign-in again.
            if (_data is not { NeedsSignIn: not true })
                throw new AccountException("Sign in to ZenviVo first — scan the QR code with the ZenviVo app.");
            // For example, after adopting at 10:00 the token is reused until 10:12, and the first
            // call after that refreshes it.
            if (_access is not null && DateTime.UtcNow < _accessUntil)
                return _access;
            await RefreshLockedAsync();
            return _access!;
        }
        finally { _lock.Release(); }
    }

    /// <summary>Refresh now, whatever the token's age.</summary>
    public async Task RefreshAsync()
    {
        await _lock.WaitAsync();
        try
        {
            // Does nothing when signed out, unlike AccessTokenAsync, which throws.
            if (_data is not { NeedsSignIn: not true }) return;
            await RefreshLockedAsync();
        }
        finally { _lock.Release(); }
    }

    async Task RefreshLockedAsync()
    {
        // Only reached under _lock and after a signed-in check, so _data is set.
        var d = _data!;
        JsonNode? resp;
        try { resp = await CashflowApi.RefreshAsync(d.Server, d.RefreshToken); }
        catch (ApiException e) when (e.Status is 401 or 403)
        {
            // Ask for sign-in again when the server refused this. The local
            // configuration remains unchanged so sync can resume after the link.
            d.NeedsSignIn = true;
            // The session is marked rather than cleared: the refresh token stays in the file,
            // SignedIn turns false, and a failed save still leaves the mark in memory.
            _access = null;
            _tenants = null;
            LastError = "ZenviVo asked this PC to sign in again.";
            try { Save(); } catch { /* in-memory */ }
            _engine.Note("warn", "ZenviVo sign-in expired — scan the QR code once more to connect more companies. Linked companies keep syncing.");
            throw new AccountException(LastError);
        }
        var access = resp?["accessToken"]?.ToString();
        if (string.IsNullOrEmpty(access)) throw new AccountException(LastError = "ZenviVo did not return an access token.");
        var newRefresh = resp?["refreshToken"]?.ToString();
        // When the answer carries a new refresh token it replaces the old one; otherwise the old
        // one is kept.
        if (!string.IsNullOrEmpty(newRefresh)) d.RefreshToken = newRefresh!;
        d.RefreshedAt = Now();
        _access = access;
        _accessUntil = DateTime.UtcNow.AddMinutes(AccessMinutes);
        LastError = null;
        // Saved last, so if this write throws, memory already holds the new tokens.
        Save();
    }

    /// <summary>Renew if due; called every tick. A network miss keeps the last one working.</summary>
    public async Task TickAsync()
    {
        if (!SignedIn) return;
        // A missing or unparsable RefreshedAt becomes MinValue, which makes the age huge and
        // forces a refresh at once.
        var age = DateTimeOffset.TryParse(_data!.RefreshedAt, out var t) ? t : DateTimeOffset.MinValue;
        // For example, after a refresh at 08:00, ticks skip until 04:00 the next day, 20 hours
        // later.
        if (DateTimeOffset.UtcNow - age < RenewEvery) return;
        // Network and server failures only set LastError and keep the current tokens, while a
        // sign-in loss was already recorded by the refresh itself. Changed runs after every
        // attempt.
        try { await RefreshAsync(); }
        catch (Exception e) when (e is not AccountException) { LastError = e.Message; }
        catch (AccountException) { /* NeedsSignIn already recorded */ }
        _engine.Changed();
    }

    // ---------- Companies the ZenviVo server lets this PC link ----------

    /// <summary>The user's companies — from 2 minutes ago when still fresh, unless forced.</summary>
    public async Task<List<Tenant>> CompaniesAsync(bool force = false)
    {
        // A forced read or a cache older than two minutes goes to the server.
        if (!force && _tenants is not null && DateTime.UtcNow - _tenantsAt < TimeSpan.FromMinutes(2))
            return _tenants;
        var token = await AccessTokenAsync();
        var resp = await CashflowApi.ListCompaniesAsync(Server, token);
        // Unlike Adopt, this caches an empty answer as an empty list.
        _tenants = ParseTenants(resp?["tenants"]);
        _tenantsAt = DateTime.UtcNow;
        return _tenants;
    }

    /// <summary>
    /// Only the exact roles owner and admin can be linked; the comparison is case-sensitive.
    /// </summary>
    public async Task<List<Tenant>> LinkableCompaniesAsync(bool force = false)
        => (await CompaniesAsync(force)).Where(t => t.Role is "owner" or "admin").ToList();

    /// <summary>Drop the cached company list so the next read goes to the server.</summary>
    public void ForgetCompanies() => _tenants = null;

    /// <summary>Companies from the last successful read, for instant display — null if never read.</summary>
    public List<Tenant>? CachedCompanies => _tenants?.Where(t => t.Role is "owner" or "admin").ToList();

    // ---------- Sign out / forget ----------

    public async Task SignOutAsync()
    {
        var d = _data;
        if (d is null) return;
        // When the sign-in is already lost the server is not called, and only local state is
        // cleared.
        if (d.NeedsSignIn != true)
        {
            string? token = null;
            // Getting a token may itself trigger a refresh. Any failure leaves the token null, and
            // logout goes ahead with the refresh token alone.
            try { token = await AccessTokenAsync(); } catch { /* try with the refresh token alone */ }
            await CashflowApi.LogoutAsync(d.Server, token, d.RefreshToken);
        }
        // The lock is taken only after the server calls, since AccessTokenAsync takes it too.
        await _lock.WaitAsync();
        try
        {
            _data = null;
            _access = null;
            _tenants = null;
            LastError = null;
            // Saving with null data deletes account.dat.
            Save();
        }
        finally { _lock.Release(); }
        _engine.Note("info", "Signed out of ZenviVo. Linked companies keep syncing with their own keys.");
    }
}
