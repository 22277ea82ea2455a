using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// One stock item from the tally-connect <c>stockitems</c> snapshot.
/// </summary>
/// <remarks>
/// Sign convention vs Tally XML: <c>closing_qty</c>, <c>closing_value</c>, and
/// <c>closing_rate</c> are normalised to the UNIFORM convention where closing stock is
/// positive — so one day-end ETL works across all providers. Tally-only metadata fields
/// (<c>alt_unit</c>, <c>aliases</c>, …) may be absent on other providers. Nullable
/// fields are those Tally omits when empty / zero.
/// </remarks>
public sealed class StockItem
{
    /// <summary>GUID of the TallyPrime company this stock item belongs to; used for snapshot scoping.</summary>
    [JsonPropertyName("guid")]
    public string Guid { get; set; } = "";

    /// <summary>Stock item name (unique within a company).</summary>
    [JsonPropertyName("name")]
    public string Name { get; set; } = "";

    /// <summary>Stock group name (item's parent group); may be unset.</summary>
    [JsonPropertyName("group")]
    public string? Group { get; set; }

    /// <summary>Primary unit symbol (e.g. nos).</summary>
    [JsonPropertyName("unit")]
    public string? Unit { get; set; }

    /// <summary>HSN (or SAC) goods-classification code; "" when unset.</summary>
    [JsonPropertyName("hsn")]
    public string Hsn { get; set; } = "";

    /// <summary>Opening quantity (qty part of <c>OpeningBalance</c>).</summary>
    [JsonPropertyName("opening_qty")]
    public double OpeningQty { get; set; }

    /// <summary>Opening value (value part of <c>OpeningBalance</c>).</summary>
    [JsonPropertyName("opening_value")]
    public double OpeningValue { get; set; }

    /// <summary>Standard selling price per unit (<c>StandardPrice</c>); unset → <c>null</c>.</summary>
    [JsonPropertyName("standard_price")]
    public double? StandardPrice { get; set; }

    /// <summary>Applicable GST rate in %; unset → <c>null</c>.</summary>
    [JsonPropertyName("gst_rate")]
    public double? GstRate { get; set; }

    /// <summary>Stock category (primary group of the item's category).</summary>
    [JsonPropertyName("category")]
    public string? Category { get; set; }

    /// <summary>Free-form item description.</summary>
    [JsonPropertyName("description")]
    public string? Description { get; set; }

    /// <summary>Closing quantity (quantity part of closing balance); normalised so closing stock is positive.</summary>
    [JsonPropertyName("closing_qty")]
    public double? ClosingQty { get; set; }

    /// <summary>Closing value (value part of closing balance); normalised so closing stock is positive.</summary>
    [JsonPropertyName("closing_value")]
    public double? ClosingValue { get; set; }

    /// <summary>Closing rate = closing value / closing qty (Tally's <c>ClosingRate</c> border-zero behaviour); <c>null</c> when no quantity, positive for closing stock.</summary>
    [JsonPropertyName("closing_rate")]
    public double? ClosingRate { get; set; }

    /// <summary>MRP per unit (buy side); a separate valuation scheme per item (cf. AvgCost).</summary>
    [JsonPropertyName("mrp")]
    public double? Mrp { get; set; }

    /// <summary>Effective-from date (YYYYMMDD) for the HSN details.</summary>
    [JsonPropertyName("hsn_from")]
    public string? HsnFrom { get; set; }

    /// <summary>Effective-from date (YYYYMMDD) for the GST details.</summary>
    [JsonPropertyName("gst_from")]
    public string? GstFrom { get; set; }

    /// <summary>Alternate unit symbol (non-empty when the item has an alternate unit).</summary>
    [JsonPropertyName("alt_unit")]
    public string? AltUnit { get; set; }

    /// <summary>Alternate unit denominator (Tally's <c>DenominatorRate</c> — informational, NOT the conversion factor).</summary>
    [JsonPropertyName("denominator")]
    public double? Denominator { get; set; }

    /// <summary>Alternate-to-primary conversion factor (real conversion rate; trader's book: 1 MT = 12 PRS, 1 MT = 600 PCS).</summary>
    [JsonPropertyName("conversion")]
    public double? Conversion { get; set; }

    /// <summary><c>true</c> when the item is in dual-UOM alt-UOM mode (voucher lines carry a separate alternate-unit quantity).</summary>
    [JsonPropertyName("alt_read")]
    public bool AltRead { get; set; }

    /// <summary>Alternate names / aliases.</summary>
    [JsonPropertyName("aliases")]
    public List<string> Aliases { get; set; } = new();
}
