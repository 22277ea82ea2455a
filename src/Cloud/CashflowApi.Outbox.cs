/*
 * Handles the write-back outbox and monthly voucher uploads. ClaimAsync takes up to ten pending
 * outbox rows and reads any reconcile trigger from the same response. ReportOutboxAsync then
 * returns each row's import result. UploadVouchersAsync turns one month's vouchers into ToVoucher
 * bodies and packs them with Batches. Its last batch carries a tail with cancelled vouchers and,
 * when allowed, the month's full guid list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;
using static TallyConnector.Core.Store.LocalStore;
using static TallyConnector.Core.Tally.TallyClient;

namespace TallyConnector.Core.Cloud {
    public static partial class CashflowApi {
        /// <summary>
        /// Keeps only the vouchers and drops any reconcile trigger.
        /// </summary>
        public static async Task<List<WriteVoucher>> ClaimOutboxAsync(string server, string apiKey,
            bool writesEnabled, CancellationToken ct = default)
            => (await ClaimAsync(server, apiKey, writesEnabled, ct)).Vouchers;

        /// Outbox rows AND the company's reconcile trigger ride one claim response;
        /// ReconcileRequestedAt is null when the response carries none.
        public static async Task<(List<WriteVoucher> Vouchers, string ReconcileRequestedAt)> ClaimAsync(
            string server, string apiKey, bool writesEnabled, CancellationToken ct = default) {
            // Asks for at most ten rows and tells the server whether writes are enabled.
            var r = await CallAsync(server, "/tally/outbox/claim", "POST",
                O(("writesEnabled", writesEnabled), ("max", 10)), null, apiKey, 20_000, ct);
            // Null entries are skipped, and a response without a vouchers array gives an empty
            // list.
            var list = (r?["vouchers"] as JsonArray)?
                .Where(x => x != null)
                .Select(x => JsonSerializer.Deserialize<WriteVoucher>(x.ToJsonString(), Json))
                .ToList() ?? new List<WriteVoucher>();
            // Only a non-empty string counts as a trigger; any other value gives null.
            string rq = r?["reconcileRequestedAt"] is JsonValue v && v.TryGetValue<string>(out var s) && s.Length > 0
                ? s : null;
            return (list, rq);
        }

        /// <summary>
        /// The id is escaped because it forms a path segment.
        /// </summary>
        public static Task<JsonNode> ReportOutboxAsync(string server, string apiKey, string id, ImportResult r, CancellationToken ct = default)
            => CallAsync(server, $"/tally/outbox/{Uri.EscapeDataString(id)}/result", "POST",
                O(("ok", r.Ok), ("error", r.Error), ("tallyVoucherId", r.TallyVoucherId)), null, apiKey, 20_000, ct);

        // ---------- vouchers ----------

        /// Upload one month's vouchers in batches of up to 100 (and under the byte cap), each with a
        /// batchId built from the month and the batch number.
        public static async Task<UploadResult> UploadVouchersAsync(string server, string apiKey,
            IReadOnlyList<Voucher> vouchers, string month, IReadOnlyDictionary<string, string> hsnByItem = null,
            Action<int, int> onBatch = null, CancellationToken ct = default, UploadContext ctx = null,
            LocalStore.MonthInfo info = null, bool monthsComplete = true) {
            var nodes = vouchers.Select(v => ToVoucher(v, hsnByItem, ctx)).Where(x => x != null).Select(x => (JsonNode)x).ToList();
            // The total starts with the number of vouchers ToVoucher rejected as its third value.
            var total = new UploadResult(0, 0, vouchers.Count - nodes.Count, new List<JsonNode>());
            // The final batch carries cancelled[] and monthsComplete; every batch leaves room for them.
            var tail = new JsonObject();
            if (info != null) {
                // A cancelled entry is sent only when it has both a guid and a date.
                if (info.Cancelled.Count > 0) tail["cancelled"] = new JsonArray(info.Cancelled
                    .Where(c => Str(c.Guid).Length > 0 && Str(c.Date).Length > 0)
                    .Select(c => (JsonNode)O(("guid", c.Guid), ("voucherType", c.Type), ("baseVoucherType", c.BaseType),
                        ("number", c.Number), ("date", c.Date))).ToArray());
                // Guids are taken from the vouchers that survived ToVoucher, with duplicates
                // removed.
                var guids = nodes.Select(x => (string)x!["guid"]).Distinct().ToList();
                // the month is claimed complete only with its full guid list, within the cap
                if (monthsComplete && guids.Count > 0 && guids.Count <= MaxReconcileGuids
                    && info.From.Length == 10 && info.To.Length == 10)
                    tail["monthsComplete"] = new JsonArray(new JsonNode[] { new JsonObject { ["from"] = info.From, ["to"] = info.To,
                        ["guids"] = new JsonArray(guids.Select(g => (JsonNode)g).ToArray()) } });
            }
            // Every batch reserves room for the tail plus 100 bytes, because which batch comes
            // last is only known after packing.
            var parts = Batches(nodes, 100, 716_800,
                Encoding.UTF8.GetByteCount(tail.ToJsonString(JsonCompact)) + 100);   // envelope overhead
            if (parts.Count == 0 && tail.Count > 0) parts.Add(new List<JsonNode>());   // nothing to upload: still posts the tail
            for (int i = 0; i < parts.Count; i++) {
                // The batchId is built from the month and the 1-based batch number.
                var body = new JsonObject {
                    ["batchId"] = $"vouchers-{month}-{i + 1}",
                    ["vouchers"] = new JsonArray(parts[i].Select(x => JsonNode.Parse(x.ToJsonString())).ToArray()) };
                // The tail is copied into the last batch only; reparsing detaches it from the
                // shared tail object.
                if (i == parts.Count - 1) foreach (var kv in tail) body[kv.Key] = JsonNode.Parse(kv.Value.ToJsonString());
                try {
                    var r = await CallAsync(server, "/tally/ingest/vouchers", "POST", body.ToJsonString(JsonCompact), null, apiKey, 300_000, ct);
                    total = total.Add(UploadResult.From(r));
                } catch (ApiException e) when (e.Status == 400 && parts[i].Count == 0) {}   // a refused tail-only post is skipped
                // Progress is reported even for a skipped tail-only post.
                onBatch?.Invoke(i + 1, parts.Count);
            }
            return total;
        }
    }
}
