/*
 * Wraps the cash-flow service's HTTP endpoints for sign-in, tenant switching, company creation and
 * linking, device pairing and API-key checks. Every endpoint method builds a small JSON body and
 * goes through CallAsync. CallAsync shares one HttpClient and applies a per-call timeout through a
 * linked cancellation token. It returns the parsed response, or throws ApiException with the
 * status and parsed body when the call fails. Calls that send a user token put it in a Bearer
 * header, and connector calls send the API key in X-Api-Key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using static TallyConnector.Core.Store.LocalStore;

namespace TallyConnector.Core.Cloud {
    public static partial class CashflowApi {
        /// <summary>
        /// The client-wide timeout is switched off because each CallAsync sets its own deadline
        /// through the linked token source.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient(Compat.Handler(true)) { Timeout = Timeout.InfiniteTimeSpan };
        /// <summary>
        /// Accepts only text with one @, a dot in the domain part and no whitespace; ToLedgers
        /// leaves out an email that fails this.
        /// </summary>
        private static readonly Regex EmailRe = new Regex(@"^[^\s@]+@[^\s@]+\.[^\s@]+$", RegexOptions.Compiled);
        /// <summary>
        /// Order and inventory name patterns are the fallback for vouchers that have no base type;
        /// otherwise the sets below decide the flags.
        /// </summary>
        private static readonly Regex OrderRe = new Regex("(purchase|sales) order", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex InventoryRe = new Regex("delivery note|receipt note|stock journal|physical stock|rejections? (in|out)|material (in|out)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly HashSet<string> OrderBases = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "Sales Order", "Purchase Order", "Job Work In Order", "Job Work Out Order" };
        private static readonly HashSet<string> InventoryBases = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "Delivery Note", "Receipt Note", "Stock Journal", "Physical Stock", "Rejections In", "Rejections Out", "Material In", "Material Out" };
        /// <summary>
        /// Only vouchers of these base types get GST lines derived from their ledgers when they
        /// carry none of their own.
        /// </summary>
        private static readonly HashSet<string> GstBases = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "Sales", "Purchase", "Credit Note", "Debit Note" };

        /// <summary>
        /// A month is claimed complete only when its distinct voucher guids number at most this
        /// many.
        /// </summary>
        public const int MaxReconcileGuids = 12000;
        /// <summary>
        /// Entry and byte caps for one master list in a manifest; a list over either cap is left
        /// out of checking.
        /// </summary>
        public const int MaxMasterManifestEntries = 20000;
        public const int MasterManifestBytes = 921600;

        /// <summary>
        /// Runs once for the shared client, so every request carries the same User-Agent.
        /// </summary>
        static CashflowApi() {
            Http.DefaultRequestHeaders.UserAgent.ParseAdd("TallyConnector/1.13.2");
        }

        // ---------- transport ----------

        public static async Task<JsonNode> CallAsync(string server, string path, string method = "GET", object body = null,
            string token = null, string apiKey = null, int timeoutMs = 30_000, CancellationToken ct = default) {
            // Linking to the caller's token lets either the caller or the timeout cancel the
            // request; the catch below uses the caller's token to tell the two apart.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            cts.CancelAfter(timeoutMs);
            // Trimming a trailing slash avoids a double slash, since every path starts with one.
            using var req = new HttpRequestMessage(new HttpMethod(method), server.TrimEnd('/') + path);
            req.Headers.Accept.ParseAdd("application/json");
            // Sends the body straight away instead of waiting for a 100-continue reply.
            req.Headers.ExpectContinue = false;
            if (token != null) req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            if (apiKey != null) req.Headers.Add("X-Api-Key", apiKey);
            if (body != null)
                req.Content = new StringContent(body as string ?? JsonSerializer.Serialize(body, JsonCompact), Encoding.UTF8, "application/json");
            HttpResponseMessage res; string text;
            try {
                res = await Http.SendAsync(req, cts.Token);
                text = await res.Content.ReadAsStringAsync();
            } catch (OperationCanceledException) when (!ct.IsCancellationRequested) {
                throw new ApiException(0, null, path, $"no answer in {timeoutMs / 1000}s");
            } catch (HttpRequestException h) {
                throw new ApiException(0, null, path, Compat.InnermostMessage(h));
            }
            JsonNode parsed;
            // An empty body becomes an empty object, so callers can index the result without a
            // null check.
            try { parsed = text.Length > 0 ? JsonNode.Parse(text) : new JsonObject(); }
            catch { parsed = JsonValue.Create(text); }   // not JSON: keep the raw text
            // Error responses still carry the parsed body, so the caller can read the server's
            // error details from the exception.
            if (!res.IsSuccessStatusCode) throw new ApiException((int)res.StatusCode, parsed, path, null);
            return parsed;
        }

        /// A JSON object from key/value pairs; null values are left out.
        private static JsonObject O(params (string Key, object Value)[] kv) {
            var o = new JsonObject();
            foreach (var (k, v) in kv)
                if (v != null) o[k] = JsonValue.Create(v);
            return o;
        }

        // ---------- sign-in and companies ----------

        public static Task<JsonNode> StartPhoneVerifyAsync(string server, string phone)
            => CallAsync(server, "/auth/verify/start", "POST", O(("phone", phone)));

        public static Task<JsonNode> CheckPhoneVerifyAsync(string server, string verificationId, string phone, string deviceInfo)
            => CallAsync(server, "/auth/verify/check", "POST",
                O(("verificationId", verificationId), ("phone", phone), ("deviceInfo", deviceInfo)));

        public static Task<JsonNode> SwitchTenantAsync(string server, string token, string tenantId)
            => CallAsync(server, "/auth/switch-tenant", "POST", O(("tenantId", tenantId)), token);

        /// <summary>
        /// The name is cut to 255 characters; the GSTIN is left out when it is null.
        /// </summary>
        public static Task<JsonNode> CreateCompanyAsync(string server, string token, string name, string gstin)
            => CallAsync(server, "/auth/companies", "POST",
                O(("name", name.Length > 255 ? name.Substring(0, 255) : name), ("gstin", gstin)), token);

        /// <summary>
        /// The refresh token goes in the body and the access token in the header, with a shorter
        /// 15-second wait.
        /// </summary>
        public static async Task LogoutAsync(string server, string accessToken, string refreshToken) {
            try { await CallAsync(server, "/auth/logout", "POST", O(("refreshToken", refreshToken)), accessToken, null, 15_000); }
            catch { }   // best effort: the local sign-out goes ahead either way
        }

        /// <summary>
        /// Carries no Bearer token because the refresh token in the body is the credential;
        /// rotate=true is always requested.
        /// </summary>
        public static Task<JsonNode> RefreshAsync(string server, string refreshToken)
            => CallAsync(server, "/auth/refresh", "POST", O(("refreshToken", refreshToken), ("rotate", true)), null, null, 20_000);

        public static Task<JsonNode> ListCompaniesAsync(string server, string token)
            => CallAsync(server, "/auth/companies", "GET", null, token, null, 20_000);

        /// <summary>
        /// The body is serialised here with JsonCompact, so CallAsync sends the string unchanged.
        /// </summary>
        public static Task<JsonNode> LinkCompanyAsync(string server, string token, JsonObject body)
            => CallAsync(server, "/tally/link-company", "POST", body.ToJsonString(JsonCompact), token);

        /// <summary>
        /// Links either an existing tenant, when TenantId is set, or a new company built from the
        /// target. For example, with NewName null and companyName "  Acme ", the new company's name
        /// is "Acme". A GSTIN is sent only when it is exactly 15 characters, and it is upper-cased.
        /// </summary>
        public static JsonObject LinkCompanyBody(LinkTarget target, string companyName, string deviceName) {
            string Cut(string v, int n) => v.Length <= n ? v : v.Substring(0, n);
            var o = new JsonObject();
            if (target.TenantId != null) o["tenantId"] = target.TenantId;
            else {
                var company = new JsonObject { ["name"] = Cut((target.NewName ?? companyName).Trim(), 255) };
                string gstin = target.NewGstin;
                if (gstin != null && gstin.Length == 15) company["gstin"] = gstin.ToUpperInvariant();
                o["newCompany"] = company;
            }
            // The raw company name is sent untrimmed, cut to 255 characters, alongside whichever
            // choice was made above.
            o["companyName"] = Cut(companyName, 255);
            o["deviceName"] = Cut(deviceName, 100);
            return o;
        }

        /// <summary>
        /// The link route of older servers: with a token scoped to the company, asks for its
        /// connector for this device. Answers in the fields /tally/link-company does.
        /// </summary>
        public static async Task<(string connectorId, string apiKey, bool reused)> ConnectorForAsync(string server, string scopedToken, string companyName, string deviceName) {
            var r = await CallAsync(server, "/tally/connector", "POST", O(("companyName", companyName), ("deviceName", deviceName)), scopedToken);
            return (r["connectorId"]!.ToString(), r["apiKey"]!.ToString(), (bool?)r["reused"] ?? false);
        }

        // ---------- device pairing ----------

        public static Task<JsonNode> StartPairingAsync(string server, string deviceName)
            => CallAsync(server, "/tally/pair/start", "POST",
                O(("deviceName", deviceName.Length > 255 ? deviceName.Substring(0, 255) : deviceName)));

        /// <summary>
        /// Pairing calls send no token or key; the pairing id and device secret in the body
        /// identify the device.
        /// </summary>
        public static Task<JsonNode> PollPairingAsync(string server, string pairingId, string deviceSecret)
            => CallAsync(server, "/tally/pair/poll", "POST", O(("pairingId", pairingId), ("deviceSecret", deviceSecret)), null, null, 15_000);

        /// <summary>
        /// A GET with only the X-Api-Key header; a rejected key surfaces as an ApiException from
        /// CallAsync.
        /// </summary>
        public static Task<JsonNode> CheckKeyAsync(string server, string apiKey)
            => CallAsync(server, "/tally/connector-auth", "GET", null, null, apiKey);

        /// Distinct values, compared case-insensitively.
        internal static List<string> DistinctNames(IEnumerable<string> xs)
            => xs.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }
}
