/*
 * Data classes serialised with System.Text.Json under fixed camel-case property names: a company
 * as the connector keeps it, the company record sent with the masters, and the last sales invoice
 * found in its books. Properties marked to be ignored when null are left out of the JSON entirely
 * rather than written as null, so the receiver keeps whatever value it already had.
 */
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Tally;

/// <summary>
/// The most recent sales invoice in the company: its number as entered, its
/// date and its voucher type.
/// </summary>
public sealed class LastSales
{
	/// <summary>
	/// Number and Date default to empty strings, so they are written as "" and never null; Type may
	/// be written as null.
	/// </summary>
	[JsonPropertyName("number")] public string Number { get; set; } = "";
	[JsonPropertyName("date")] public string Date { get; set; } = "";
	[JsonPropertyName("type")] public string? Type { get; set; }

	[JsonPropertyName("since")] public string Since { get; set; } = "";

	// How many invoices the company has entered.
	[JsonPropertyName("count")] public int Count { get; set; }
}

/// <summary>
/// One Tally company as the connector keeps it. <see cref="Key"/> is its id, or
/// its name when it has none.
/// </summary>
public sealed class Company
{
	/// <summary>
	/// Name and Guid default to empty and are never null, which is what lets Key fall back from one
	/// to the other.
	/// </summary>
	[JsonPropertyName("name")] public string Name { get; set; } = "";
	[JsonPropertyName("guid")] public string Guid { get; set; } = "";
	[JsonPropertyName("booksFrom")] public string? BooksFrom { get; set; }

	[JsonPropertyName("state")] public string? State { get; set; }
	[JsonPropertyName("gstin")] public string? Gstin { get; set; }
	[JsonPropertyName("pan")] public string? Pan { get; set; }
	[JsonPropertyName("address")] public string? Address { get; set; }
	[JsonPropertyName("pincode")] public string? Pincode { get; set; }
	[JsonPropertyName("email")] public string? Email { get; set; }
	[JsonPropertyName("phone")] public string? Phone { get; set; }
	[JsonPropertyName("website")] public string? Website { get; set; }
	[JsonPropertyName("contact")] public string? Contact { get; set; }
	/// <summary>
	/// Left out of the JSON when null.
	/// </summary>
	[JsonPropertyName("registrations")][JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public int? Registrations { get; set; }

	// Whether cost centres are kept at all; null when not known, and then not
	// written.
	[JsonPropertyName("costCentresOn")][JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool? CostCentresOn { get; set; }

	/// <summary>
	/// Not serialised. A company whose Guid is empty and whose Name is X gets X as its key.
	/// </summary>
	[JsonIgnore] public string Key => string.IsNullOrEmpty(Guid) ? Name : Guid;
}

/// <summary>The company as it is uploaded with the masters.</summary>
public sealed class CompanyRecord
{
	[JsonPropertyName("name")] public string Name { get; set; } = "";
	[JsonPropertyName("guid")] public string Guid { get; set; } = "";
	/// <summary>
	/// At upload PeriodFrom and BooksFrom hold the same start of books, but only BooksFrom is
	/// dropped when null; PeriodFrom is written as null.
	/// </summary>
	[JsonPropertyName("periodFrom")] public string? PeriodFrom { get; set; }
	[JsonPropertyName("periodTo")] public string? PeriodTo { get; set; }
	[JsonPropertyName("booksFrom")][JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public string? BooksFrom { get; set; }

	[JsonPropertyName("state")] public string? State { get; set; }
	[JsonPropertyName("gstin")] public string? Gstin { get; set; }
	[JsonPropertyName("pan")] public string? Pan { get; set; }
	[JsonPropertyName("address")] public string? Address { get; set; }
	[JsonPropertyName("pincode")] public string? Pincode { get; set; }
	[JsonPropertyName("email")] public string? Email { get; set; }
	[JsonPropertyName("phone")] public string? Phone { get; set; }
	[JsonPropertyName("website")] public string? Website { get; set; }
	/// <summary>
	/// Null when the last invoice could not be read, and then written out as null.
	/// </summary>
	[JsonPropertyName("lastSales")] public LastSales? LastSales { get; set; }
	// Sent only when decided, like BooksFrom: a reading that could not tell
	// must not overwrite an answer the server already has.
	[JsonPropertyName("costCentresOn")][JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool? CostCentresOn { get; set; }
}
