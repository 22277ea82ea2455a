/*
 * Reads a company's records from the accounting package through TallyClient and puts them into one
 * Masters object for upload, with a trial balance worked out from the group balances. Ledgers and
 * stock items come back with a success flag. Each optional list is read inside its own try, so one
 * failed read leaves the others intact, and those catches let cancellation through. The bills are
 * read after the ledgers because they look up ledger ids by name. Any group, ledger or stock item
 * without an id stops the whole read with an exception before Masters is built.
 */
using System.IO;
using TallyConnector.Core.Cloud;

namespace TallyConnector.Core.Tally;

/// <summary>
/// Gets the master records out of Tally for upload: groups, ledgers, stock items,
/// the smaller lists, unpaid bills and the trial balance.
/// </summary>
public static class Extract
{
	// The trial balance: each reserved group at its own closing balance less its
	// reserved subgroups'.
	public static List<TrialBalanceRow> TrialBalanceFromGroups(IEnumerable<Group> groups)
	{
		// A reserved group is one whose primary group is itself; groups with an empty name are
		// skipped.
		var reserved = groups.Where(g => g.Name.Length > 0 && g.PrimaryGroup == g.Name).ToList();
		var names = new HashSet<string>(reserved.Select(g => g.Name));

		return reserved
			.Select(g =>
			{
				var under = reserved.Where(c => c.Parent == g.Name && names.Contains(c.Name));
				// Only reserved groups directly under this one are subtracted. For example, a
				// group closing at 1000.456 with one reserved child at 200 gives 800.456, rounded
				// to 800.46. Rows that round to zero are dropped below.
				var amount = Math.Round((g.ClosingBalance - under.Sum(c => c.ClosingBalance)) * 100) / 100;
				return new TrialBalanceRow { Group = g.Name, Amount = amount };
			})
			.Where(r => Math.Abs(r.Amount) >= 0.005)
			.ToList();
	}

	/// <summary>
	/// Reads the master records and the unpaid bills. The bills are read against
	/// the ledger ids just read.
	/// </summary>
	public static async Task<Masters> ReadMastersAsync(
		Company company,
		TallyOptions o,
		Action<string>? say = null,
		Action<string, string>? raw = null,
		CancellationToken ct = default)
	{
		var to = DateTime.Today;
		var toIso = TallyClient.IsoDay(to);
		// The reads take dates as digits only, so the ISO days lose their dashes; a company with
		// no start of books uses a fixed fallback day.
		var from = (company.BooksFrom ?? "2000-04-01").Replace("-", "");
		var toYmd = toIso.Replace("-", "");

		say?.Invoke("  reading groups…");
		var groups = await TallyClient.ReadGroupsAsync(company.Name, o, from, toYmd, ct);

		// Taken in UTC with milliseconds after the groups read, and stored as ReadComplete.At.
		var readAt = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

		say?.Invoke("  reading ledgers…");
		// An empty list is never sent as though it were the read: it can also mean
		// that the read did not work. The flag is what lets the server replace the
		// whole list, so a ledger deleted in Tally goes too.
		var (ledgers, ledgersOk) = await TallyClient.ReadLedgersCheckedAsync(company.Name, o, from, toYmd, ct);

		say?.Invoke("  reading stock items…");
		var (stock, stockOk) = await TallyClient.ReadStockItemsCheckedAsync(company.Name, o, ct, from, toYmd);

		// The little lists a stock items screen offers: groups, categories and
		// units. A company that does not keep the lists leaves them empty and the
		// stock still uploads. Reading them changes nothing the stock read already
		// depends on, so a failure here cannot hurt it.
		var stockGroups = new List<StockMaster>();
		var stockCategories = new List<StockMaster>();
		var units = new List<StockMaster>();
		var voucherTypes = new List<StockMaster>();

		// The voucher types, read on their own so a failure leaves the rest.
		try { voucherTypes = await TallyClient.ReadStockMastersAsync(company.Name, "VoucherType", o, ct); }
		catch (Exception e) when (e is not OperationCanceledException)
		{
			say?.Invoke($"  (voucher types not read: {e.Message})");
		}

		// Stock groups, categories and units are read together: a failure on any
		// of them marks the groups and units as not read.
		var groupsOk = false;
		var unitsOk = false;

		try
		{
			(stockGroups, groupsOk) = await TallyClient.ReadStockMastersCheckedAsync(company.Name, "StockGroup", o, ct);
			// Categories carry no success flag; if the groups read throws, they stay as the empty
			// list.
			stockCategories = await TallyClient.ReadStockMastersAsync(company.Name, "StockCategory", o, ct);
			(units, unitsOk) = await TallyClient.ReadStockMastersCheckedAsync(company.Name, "Unit", o, ct);
		}
		catch (Exception e) when (e is not OperationCanceledException)
		{
			// Both flags are reset even when the groups had already come back, because a later
			// read in the same block failed.
			groupsOk = unitsOk = false;
			say?.Invoke($"  (stock groups / units not read: {e.Message})");
		}

		List<StockMaster>? costCategories;
		List<StockMaster>? costCentres;
		try
		{
			costCategories = await TallyClient.ReadStockMastersAsync(company.Name, "CostCategory", o, ct);
			costCentres = await TallyClient.ReadStockMastersAsync(company.Name, "CostCentre", o, ct);
		}
		catch (Exception e) when (e is not OperationCanceledException)
		{
			// Both become null if either read fails, so a half-read pair is never sent; null,
			// unlike an empty list, marks them as not read.
			costCategories = costCentres = null;
			say?.Invoke($"  (cost centres not read: {e.Message})");
		}

		// The godowns; null when the read failed.
		List<StockMaster>? godowns = null;
		try { godowns = await TallyClient.ReadStockMastersAsync(company.Name, "Godown", o, ct); }
		catch (Exception e) when (e is not OperationCanceledException)
		{
			say?.Invoke($"  (godowns not read: {e.Message})");
		}

		// The bills read names a ledger by name and needs the id that name was
		// sent with.
		var idByName = new Dictionary<string, string>();
		// Keys pass through NameKey so they match the bills read's lookup, and a later ledger with
		// the same key overwrites the earlier one.
		foreach (var l in ledgers) idByName[TallyClient.NameKey(l.Name)] = l.Guid;

		say?.Invoke("  reading unpaid bills…");
		// Unlike the optional lists, a failure here is not caught and ends the whole read.
		var bills = await TallyClient.ReadBillsAsync(company.Name, idByName, o, raw, ct);

		// The most recent invoice number; a failure here is not fatal.
		say?.Invoke("  reading the last sales invoice number…");
		LastSales? lastSales = null;
		try
		{
			// Like the other catches, this one lets cancellation through, so the read stops.
			lastSales = await TallyClient.ReadLastSalesAsync(company.Name, o, raw, ct);
		}
		catch (Exception e) when (e is not OperationCanceledException)
		{
			say?.Invoke($"  (could not read it: {e.Message} — the invoice series can be set by hand)");
		}

		// A record with no id would be keyed by "", so two of them would collide
		// under one key.
		var gone = groups.Count(g => g.Guid.Length == 0)
			+ ledgers.Count(l => l.Guid.Length == 0)
			+ stock.Count(s => s.Guid.Length == 0);
		// Only groups, ledgers and stock items are counted; the smaller lists are not checked for
		// ids.
		if (gone > 0)
			throw new InvalidDataException($"{gone} records came back from Tally without an id. Nothing was uploaded — please send us the file made by running with --dump.");

		// ReadComplete.Ledgers also needs a non-empty list, so an empty read never marks the
		// ledgers as complete.
		var masters = new Masters
		{
			Company = new CompanyRecord
			{
				Name = company.Name,
				Guid = company.Guid,
				PeriodFrom = company.BooksFrom,
				BooksFrom = company.BooksFrom,
				PeriodTo = toIso,
				State = company.State,
				Gstin = company.Gstin,
				Pan = company.Pan,
				Address = company.Address,
				Pincode = company.Pincode,
				Email = company.Email,
				Phone = company.Phone,
				Website = company.Website,
				LastSales = lastSales,
				CostCentresOn = company.CostCentresOn,
			},

			ReadComplete = new MastersRead
			{
				At = readAt,
				Ledgers = ledgersOk && ledgers.Count > 0,
				StockItems = stockOk,
				StockGroups = groupsOk,
				Units = unitsOk,
			},

			Groups = groups,
			Ledgers = ledgers,
			StockItems = stock,
			StockGroups = stockGroups,
			StockCategories = stockCategories,
			Units = units,
			VoucherTypes = voucherTypes,
			CostCategories = costCategories,
			CostCentres = costCentres,
			Godowns = godowns,
			Bills = bills,
			TrialBalance = TrialBalanceFromGroups(groups),
		};

		return masters;
	}
}
