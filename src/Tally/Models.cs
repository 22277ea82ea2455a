/*
 * Holds one serializable snapshot of accounting master data for System.Text.Json, with each
 * property's JSON key fixed by its attribute rather than its C# name. Most lists start empty, so
 * they serialize as [] and never as null. The cost category, cost centre and godown lists start
 * null and are dropped from the output until something assigns them. MastersRead and CompanyRecord
 * ride along to say which sub-reads succeeded and how the source company looked.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally
{
    // ------------------------------------------------------------------
    // Aggregate shapes
    // ------------------------------------------------------------------

    public sealed class Masters
    {
        /// <summary>
        /// Renaming a property here does not change the wire format, because the key comes from the
        /// attribute and not the property name.
        /// </summary>
        [JsonPropertyName("groups")]
        public List<Group> Groups { get; set; } = new();

        [JsonPropertyName("ledgers")]
        public List<Ledger> Ledgers { get; set; } = new();

        [JsonPropertyName("stockItems")]
        public List<StockItem> StockItems { get; set; } = new();

        /// <summary>
        /// Stock groups, categories, units and voucher types all share the StockMaster shape.
        /// </summary>
        [JsonPropertyName("stockGroups")]
        public List<StockMaster> StockGroups { get; set; } = new();

        [JsonPropertyName("stockCategories")]
        public List<StockMaster> StockCategories { get; set; } = new();

        [JsonPropertyName("units")]
        public List<StockMaster> Units { get; set; } = new();

        [JsonPropertyName("voucherTypes")]
        public List<StockMaster> VoucherTypes { get; set; } = new();

        /// <summary>
        /// An unset list produces no key at all, while an empty list produces []. A reader can
        /// therefore tell the two cases apart.
        /// </summary>
        [JsonPropertyName("costCategories")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<StockMaster>? CostCategories { get; set; }

        [JsonPropertyName("costCentres")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<StockMaster>? CostCentres { get; set; }

        [JsonPropertyName("godowns")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<StockMaster>? Godowns { get; set; }

        [JsonPropertyName("bills")]
        public List<Bill> Bills { get; set; } = new();

        [JsonPropertyName("trialBalance")]
        public List<TrialBalanceRow> TrialBalance { get; set; } = new();

        /// <summary>
        /// Per-sub-read completeness for this snapshot. Left out of the JSON
        /// when null.
        /// </summary>
        [JsonPropertyName("readComplete")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public MastersRead? ReadComplete { get; set; }

        /// <summary>
        /// Health flags for the Tally Company object this snapshot was read
        /// from.
        /// </summary>
        [JsonPropertyName("company")]
        public CompanyRecord Company { get; set; } = new();
    }

    /// <summary>
    /// Tiny per-snapshot record of which master-bundle sub-reads succeeded.
    /// </summary>
    public sealed class MastersRead
    {
        /// <summary>
        /// Every flag defaults to false, so a sub-read counts as failed unless it is set true. Only
        /// four of the lists have a flag.
        /// </summary>
        [JsonPropertyName("ledgers")]
        public bool Ledgers { get; set; }
        [JsonPropertyName("stockItems")]
        public bool StockItems { get; set; }
        [JsonPropertyName("stockGroups")]
        public bool StockGroups { get; set; }
        [JsonPropertyName("units")]
        public bool Units { get; set; }

        /// <summary>Timestamp the read ran.</summary>
        [JsonPropertyName("at")]
        public string At { get; set; } = "";
    }
}
