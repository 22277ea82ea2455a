/*
 * Builds the bodies for the service's completeness checks. Voucher manifests list a period's
 * guids, and master manifests list the guids or names of each completely read master list. Both
 * are posted to ingest endpoints with a five-minute wait. Period balances become one body per
 * period, or, when too large, several pieces split by Batches. Every piece after the first is
 * marked replace=false.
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
        // ---------- manifests ----------

        public static JsonObject ToManifest(Manifest m) {
            // The count always equals the number of guids sent.
            var o = new JsonObject {
                ["from"] = m.From, ["to"] = m.To,
                ["guids"] = new JsonArray(m.Guids.Select(g => (JsonNode)g).ToArray()), ["count"] = m.Guids.Count,
            };
            if (m.ReadAt != null) o["readAt"] = m.ReadAt;
            if (m.Request != null) o["request"] = m.Request;
            // final is sent only when true, never as false.
            if (m.Final == true) o["final"] = true;
            return o;
        }

        public static async Task<JsonNode> UploadManifestAsync(string server, string apiKey, Manifest m, CancellationToken ct = default)
            => await CallAsync(server, "/tally/ingest/manifest", "POST", ToManifest(m).ToJsonString(JsonCompact), null, apiKey, 300_000, ct);

        /// Master manifests for the lists that were read completely, carrying readAt: one body when it
        /// fits, otherwise one per list; a list over the entry or byte cap is left out.
        /// Returns the manifests: empty list = nothing worth checking.
        public static List<JsonObject> ToMasterManifests(Masters m, Action<string> say = null) {
            var rc = m.ReadComplete;
            var built = new List<JsonObject>();
            // Masters without a completeness record give no manifests.
            if (rc == null) return built;
            var lists = new List<(string Key, string Arr, List<string> Names)>();
            // Identifiers are taken from the normalised output, so records the normalisers drop
            // are never listed. Duplicates are removed case-insensitively.
            if (rc.Ledgers) lists.Add(("ledgers", "guids", DistinctNames(ToLedgers(m.Ledgers).Select(x => x["guid"].GetValue<string>()))));
            if (rc.StockItems) lists.Add(("stockItems", "guids", DistinctNames(ToStockItems(m.StockItems).Select(x => x["guid"].GetValue<string>()))));
            if (rc.StockGroups) lists.Add(("stockGroups", "names", DistinctNames(ToStockMasters(m.StockGroups).Select(x => x["name"].GetValue<string>()))));
            if (rc.Units) lists.Add(("units", "names", DistinctNames(ToStockMasters(m.Units).Select(x => x["name"].GetValue<string>()))));
            lists.RemoveAll(k => k.Key == "ledgers" && k.Names.Count == 0);   // an empty ledger list is not sent
            var parts = new List<(string Key, JsonObject Body)>();
            foreach (var (key, arr, names) in lists) {
                // Ledgers and stock items are listed by guid, stock groups and units by name.
                var o = new JsonObject { [arr] = new JsonArray(names.Select(v => (JsonNode)v).ToArray()) };
                o["count"] = names.Count;
                // A list is left out when it has too many entries or its body alone is over the
                // byte cap.
                if (names.Count > MaxMasterManifestEntries || Encoding.UTF8.GetByteCount(o.ToJsonString(JsonCompact)) > MasterManifestBytes)
                    say?.Invoke($"  ({key}: {names.Count} — too many to check in one go; left out)");
                else parts.Add((key, o));
            }
            if (parts.Count == 0) return built;
            var single = new JsonObject { ["readAt"] = rc.At };
            // Copied by reparsing, so the original parts stay free to be used for the per-list
            // bodies below.
            foreach (var (key, o) in parts) single[key] = JsonNode.Parse(o.ToJsonString());
            // When all lists fit under the cap together, one combined body with readAt is
            // returned.
            if (Encoding.UTF8.GetByteCount(single.ToJsonString(JsonCompact)) <= MasterManifestBytes) { built.Add(single); return built; }
            foreach (var (key, o) in parts)   // too big together: one manifest per list
                built.Add(new JsonObject { ["readAt"] = rc.At, [key] = o });
            return built;
        }

        public static async Task<JsonNode> UploadMasterManifestAsync(string server, string apiKey, JsonObject body, CancellationToken ct = default)
            => await CallAsync(server, "/tally/ingest/masters", "POST", body.ToJsonString(JsonCompact), null, apiKey, 300_000, ct);

        // ---------- period balances ----------

        /// <summary>One PeriodPieces body, with the same five-minute wait as the other ingest calls.</summary>
        public static async Task<JsonNode> UploadBalancesAsync(string server, string apiKey, JsonObject piece, CancellationToken ct = default)
            => await CallAsync(server, "/tally/ingest/balances", "POST", piece.ToJsonString(JsonCompact), null, apiKey, 300_000, ct);

        public static JsonObject ToPeriod(PeriodBalances p) => new JsonObject {
            ["from"] = p.From, ["to"] = p.To,
            ["ledgers"] = new JsonArray(p.Ledgers.Where(l => Str(l.Name).Length > 0).Select(l => (JsonNode)new JsonObject
                { ["name"] = Str(l.Name), ["opening"] = l.Opening, ["debit"] = l.Debit, ["credit"] = l.Credit, ["closing"] = l.Closing }).ToArray()),
            ["stock"] = new JsonObject { ["opening"] = p.StockOpening, ["closing"] = p.StockClosing },
        };

        /// A period's balances as one ToPeriod body when it fits under the byte cap; otherwise its
        /// non-zero ledgers split into pieces, where every piece after the first carries replace=false.
        public static List<JsonObject> PeriodPieces(PeriodBalances p, int bytes = 614_400) {
            var whole = ToPeriod(p);
            // A period that fits under the cap goes as one ToPeriod body.
            if (Encoding.UTF8.GetByteCount(whole.ToJsonString(JsonCompact)) <= bytes) return new() { whole };
            // When splitting, ledgers whose four figures are all zero are dropped.
            var ledgers = p.Ledgers.Where(l =>
                Str(l.Name).Length > 0 && (l.Opening != 0 || l.Debit != 0 || l.Credit != 0 || l.Closing != 0)).ToList();
            var parts = new List<JsonObject>();
            // The count cap is set high, so the byte cap usually decides where pieces split.
            foreach (var batch in Batches(ledgers.Select(l => (JsonNode)new JsonObject {
                ["name"] = Str(l.Name), ["opening"] = l.Opening, ["debit"] = l.Debit,
                ["credit"] = l.Credit, ["closing"] = l.Closing }), 100_000, bytes, 0)) {
                var o = new JsonObject {
                    ["from"] = p.From, ["to"] = p.To,
                    ["ledgers"] = new JsonArray(batch.Select(x => JsonNode.Parse(x.ToJsonString())).ToArray()),
                    ["stock"] = new JsonObject { ["opening"] = p.StockOpening, ["closing"] = p.StockClosing },
                };
                // The first piece carries no replace key; the later pieces carry replace=false.
                if (parts.Count > 0) o["replace"] = false;
                parts.Add(o);
            }
            // When every ledger was zero, one piece with no ledgers is still returned, so the
            // stock values are sent.
            if (parts.Count == 0) parts.Add(
                new JsonObject { ["from"] = p.From, ["to"] = p.To, ["ledgers"] = new JsonArray(),
                    ["stock"] = new JsonObject { ["opening"] = p.StockOpening, ["closing"] = p.StockClosing } });
            return parts;
        }
    }
}
