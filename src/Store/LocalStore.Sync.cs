/*
 * Syncs one company into a folder and decides what has to be read again. SyncCompanyAsync reads
 * the masters, then picks a voucher start from the gaps on disk and from changes since the saved
 * ALTERID. It reads month by month through a callback that writes each month, its counts and, for
 * trusted reads, a manifest of voucher ids. An optional check compares the remaining months' saved
 * ids with the ids Tally lists and reads again any month that lost or gained vouchers. Manifests,
 * month balances, state.json and finally meta.json are written in that order, so an interrupted
 * run leaves behind the state a later sync resumes from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TallyConnector.Core.Tally;
using static TallyConnector.Core.Tally.TallyClient;

namespace TallyConnector.Core.Store;

public static partial class LocalStore
{
    /// <summary>
    /// Where to start reading vouchers. Not simply where saved months end: a business not
    /// saving anything for three months still has to be asked about them. A month also needs
    /// rechecking once something in it changed; <see cref="ChangedSinceFrom"/> tells from which
    /// change to look. At the latest, reading starts with the previous month.
    /// </summary>
    public static string VoucherStart(string? booksFrom, DateTime today, ISet<string> have, History history)
    {
        // The floor is the books-from date, or April 1 of last year when none is known. Dates here
        // are yyyy-MM-dd text, so ordinal comparison follows date order.
        var floor = booksFrom ?? $"{today.Year - 1}-04-01";
        if (history == History.None) return floor;

        // Month keys are yyyyMMdd month starts, the same form as the names in have.
        var months = MonthsBetween(floor, IsoDay(today)).Select(m => m.Item1).ToList();
        var current = IsoDay(new DateTime(today.Year, today.Month, 1).AddMonths(-1));
        // A long stretch with nothing saved must not disappear behind one saved later.
        var firstMissing = months.FirstOrDefault(m => !have.Contains(m));
        var iso = firstMissing is null ? null
            : $"{firstMissing[..4]}-{firstMissing[4..6]}-{firstMissing[6..8]}";
        // Example: today is 2024-06-15 and there is no books-from date, so the floor is 2023-04-01
        // and current is 2024-05-01. If every month up to 20231201 is saved but 20240101 is not,
        // start is 2024-01-01. If all are saved, firstMissing is null and start is 2024-05-01.
        var start = iso is not null && String.CompareOrdinal(iso, current) < 0 ? iso : current;
        // Clamped to the floor, which matters when the books begin after the previous month.
        return String.CompareOrdinal(start, floor) < 0 ? floor : start;
    }

    /// <summary>Months where a saved manifest holds ids Tally no longer lists — a voucher taken
    /// back. Returned as (from,to), in Tally's order.</summary>
    public static List<(string From, string To)> MonthsThatLostVouchers(
        IEnumerable<MonthIds> tally, Func<string, IEnumerable<string>> savedGuids)
        => tally
            .Where(m =>
            {
                // Comparison ignores case. A month with no saved file yields no ids and is never
                // listed. Saved {A,B} against Tally {A} lists the month, because B is gone.
                var have = new HashSet<string>(m.Guids, StringComparer.OrdinalIgnoreCase);
                return savedGuids(m.From).Any(g => g.Length > 0 && !have.Contains(g));
            })
            .Select(m => (m.From, m.To))
            .ToList();

    /// <summary>Months with a Tally id missing from the saved day book — newly entered vouchers
    /// that were never saved.</summary>
    public static List<(string From, string To)> MonthsThatGainedVouchers(
        IEnumerable<MonthIds> tally, Func<string, IEnumerable<string>> savedGuids)
        => tally
            .Where(m =>
            {
                // Empty saved ids are dropped. Tally {A,C} against saved {A} lists the month
                // because of C.
                var have = new HashSet<string>(savedGuids(m.From).Where(g => g.Length > 0),
                    StringComparer.OrdinalIgnoreCase);
                return m.Guids.Any(g => g.Length > 0 && !have.Contains(g));
            })
            .Select(m => (m.From, m.To))
            .ToList();

    /// <summary>The ALTERID from which to look for vouchers Tally changed since the last sync:
    /// the one saved, else 0 when months are saved already. Null when there is nothing saved —
    /// the floor already covers the whole range.</summary>
    public static long? ChangedSinceFrom(long? alterId, ICollection<string> savedMonths)
        => alterId ?? (savedMonths.Count > 0 ? 0 : null);

    /// <summary>
    /// Example: "20240301" gives "2024-03-01".
    /// </summary>
    private static string IsoOf(string yyyymmdd)
        => yyyymmdd[..4] + "-" + yyyymmdd.Substring(4, 2) + "-" + yyyymmdd.Substring(6, 2);

    /// <summary>
    /// Example: "2024-03-17" gives "2024-03-01".
    /// </summary>
    private static string MonthStartIso(string iso)
        => iso.Substring(0, 8) + "01";

    /// <summary>
    /// Sync a company into <paramref name="dir"/>. Masters, the trial balance and each month's
    /// vouchers are written as they arrive, so an interrupted sync resumes rather than restarting.
    /// Vouchers are read a month at a time, so peak memory is about one month's vouchers.
    /// </summary>
    public static async Task<Meta> SyncCompanyAsync(
        Company company, TallyOptions o, string dir,
        Action<string>? say = null,
        Action<Progress>? progress = null,
        History history = History.Incremental,
        DateTime? today = null,
        CancellationToken ct = default,
        ManifestCheck? check = null)
    {
        // The today parameter fixes the date for every range decision. Timestamps below still use
        // the real UTC clock.
        var now = today ?? DateTime.Today;
        // Only VouchersPerMonth of the previous meta is used. A missing or unreadable file gives
        // empty objects.
        var meta = ReadJson<Meta>(Path.Combine(dir, "meta.json")) ?? new Meta();
        var state = ReadJson<SyncState>(Path.Combine(dir, "state.json")) ?? new SyncState();

        void Write(string rel, object data)
        {
            // Text (raw XML) is written as it is; anything else as JSON.
            if (data is string text)
            {
                var text2 = Path.Combine(dir, rel);
                Directory.CreateDirectory(Path.GetDirectoryName(text2)!);
                File.WriteAllText(text2, text);
                return;
            }
            WriteJson(Path.Combine(dir, rel), data);
        }
        // Each raw XML text is stored under raw/, named by its id made file-safe.
        Action<string, string> saveRaw = (id, xml) => Write(Path.Combine("raw", SafeName(id) + ".xml"), xml);
        // Ids of the vouchers saved under a month key. A missing file gives an empty sequence,
        // which the lost and gained tests treat as nothing saved.
        IEnumerable<string> SavedGuids(string month)
            => ReadJson<List<Voucher>>(Path.Combine(dir, "vouchers", month + ".json"))?.Select(v => v.Guid) ?? Enumerable.Empty<string>();

        // Masters first.
        progress?.Invoke(new Progress("masters"));
        // Masters are read and saved on every sync, whatever the history. They feed the balance
        // key and the voucher types below.
        var masters = await Extract.ReadMastersAsync(company, o, say, saveRaw, ct);
        Write("company.json", masters);
        // A new Meta is built rather than the loaded one updated, so its master counts and trial
        // balance always come from this read.
        var row = new Meta { Company = company.Name, Guid = company.Guid,
            Ledgers = masters.Ledgers.Count, Groups = masters.Groups.Count,
            StockItems = masters.StockItems.Count, Bills = masters.Bills.Count,
            TrialBalance = masters.TrialBalance };

        // Same default as the floor in VoucherStart, so both agree on the range.
        var first = company.BooksFrom ?? $"{now.Year - 1}-04-01";
        var nowIso = IsoDay(now);
        // Per month, including counts already on disk for months not re-read this time.
        var perMonth = new Dictionary<string, int>(meta.VouchersPerMonth);
        // counts.json is rewritten after every month read, so after an interrupted run it can be
        // newer than meta.json. It wins for any month found in both.
        foreach (var kv in ReadJson<Dictionary<string, int>>(Path.Combine(dir, "counts.json")) ?? [])
            perMonth[kv.Key] = kv.Value;

        // Vouchers, unless the history says none.
        string? rereadFrom = nowIso;
        if (history != History.None)
        {
            // Saved voucher months, named by their yyyyMMdd file names without extension.
            var have = new HashSet<string>(
                Directory.Exists(Path.Combine(dir, "vouchers"))
                    ? Directory.GetFiles(Path.Combine(dir, "vouchers")).Select(f => Path.GetFileNameWithoutExtension(f))
                    : []);
            // From the first gap, or from a month Tally changed; whichever is earlier.
            var from = VoucherStart(company.BooksFrom, now, have, history);
            // Starts at the saved watermark, so it can only rise during this sync.
            long maxAlter = state.AlterId ?? 0;
            var changedUnchecked = false;
            if (history == History.Incremental)
            {
                // Skipped when ChangedSinceFrom gives null, meaning there is no watermark and
                // nothing is saved.
                if (ChangedSinceFrom(state.AlterId, have) is { } since)
                    try
                    {
                        var (changedFrom, highWater, changed) = await ReadChangedSinceAsync(
                            company.Name, first, nowIso, since, o, ct);
                        if (highWater > maxAlter) maxAlter = highWater;
                        // Only an earlier start is taken. A change inside the range already being
                        // read alters nothing.
                        if (changedFrom is not null && String.CompareOrdinal(changedFrom, from) < 0)
                        {
                            // Whole months, so rebuilding the month cannot lose a voucher.
                            var monthStart = MonthStartIso(changedFrom);
                            // Clamped to the books-from start, so a change dated before it cannot
                            // widen the range.
                            from = String.CompareOrdinal(monthStart, first) < 0 ? first : monthStart;
                            say?.Invoke($"  {changed} voucher(s) changed in Tally since the last sync; reading again from {from}");
                        }
                    }
                    catch (Exception e) when (e is not OperationCanceledException)
                    {
                        // A failure here only means changed months are not read again this time,
                        // and the watermark stays where it was so a later sync looks again.
                        changedUnchecked = true;
                        say?.Invoke($"  (changed vouchers not checked: {e.Message})");
                    }
            }
            // Balances are re-read from the voucher start, unless the check below moves it
            // earlier.
            rereadFrom = from;
            say?.Invoke($"  reading vouchers from {from}…");
            var monthsTotal = MonthsBetween(from, nowIso).Count;
            var monthsDone = 0;
            int VouchersSoFar() => perMonth.Values.Sum();
            progress?.Invoke(new Progress("vouchers", monthsDone, monthsTotal, Vouchers: VouchersSoFar()));
            // Snapshot taken before any month is read. It is used only to tell whether the months
            // read had saved vouchers before.
            var countsBefore = new Dictionary<string, int>(perMonth);
            // Keyed by yyyyMMdd in ordinal order, so Values run oldest to newest and the last
            // entry is the latest month.
            var manifests = new SortedDictionary<string, Manifest>(StringComparer.Ordinal);
            // Months whose read was not trusted. They block checkOk and are left out of the id
            // check.
            var untrusted = new HashSet<string>();
            var baseTypes = Tally.TallyClient.BaseTypes(masters.VoucherTypes);
            // Called once per month by ReadVouchersAsync, both in the main read and for months
            // read again after the check. It overwrites the month's files, raises the watermark,
            // and saves counts.json at once so progress survives an interruption.
            Func<MonthRead, Task> onMonth = m =>
            {
                Write(Path.Combine("months", m.From + ".json"), new MonthInfo { From = IsoOf(m.From), To = IsoOf(m.To), Cancelled = m.Cancelled });
                Write(Path.Combine("vouchers", m.From + ".json"), m.Vouchers);
                foreach (var v in m.Vouchers)
                    if (v.AlterId is { } a && a > maxAlter) maxAlter = a;
                perMonth[m.From] = m.Vouchers.Count;
                Write("counts.json", perMonth);
                // The ids only exist here, while the month is being read; a month that
                // was not trusted clears any manifest held from an earlier read.
                if (m.Trusted)
                {
                    // Empty guids are dropped and duplicates are merged regardless of case.
                    manifests[m.From] = new Manifest { From = IsoOf(m.From), To = IsoOf(m.To),
                        Guids = m.Vouchers.Select(v => v.Guid).Where(g => g.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList() };
                    untrusted.Remove(m.From);
                }
                else { manifests.Remove(m.From); untrusted.Add(m.From); }
                say?.Invoke($"  {m.From[..4]}-{m.From.Substring(4, 2)}: {m.Vouchers.Count} vouchers"
                    + (m.Cancelled.Count > 0 ? $" (+{m.Cancelled.Count} cancelled)" : ""));
                monthsDone++;
                progress?.Invoke(new Progress("vouchers", monthsDone, monthsTotal, m.From, VouchersSoFar()));
                return Task.CompletedTask;
            };
            await ReadVouchersAsync(company.Name, from, nowIso, o, onMonth, saveRaw, ct, baseTypes);

            // Written straight away: the next sync reads AlterId to decide what changed,
            // and an interrupted sync must still leave that watermark behind.
            if (!changedUnchecked) state.AlterId = maxAlter;
            Write("state.json", state);

            // A read that got no voucher ids in any month, where vouchers were saved before,
            // is not used to remove anything: none of those months' manifests are kept.
            if (manifests.Count > 0 && manifests.Values.All(x => x.Guids.Count == 0)
                && manifests.Keys.Sum(k => countsBefore.TryGetValue(k, out var c) ? c : 0) > 0)
            {
                say?.Invoke("  (Tally listed no vouchers in any month read — not used to remove vouchers in ZenviVo)");
                foreach (var k in manifests.Keys) untrusted.Add(k);
                manifests.Clear();
            }

            // A month's manifest is written unless it is too big for the server to check at once.
            const int MaxGuidsPerMonth = 12000;
            var checkOk = false;
            if (check?.AllMonths == true)
            {
                // Only months that have no manifest from this sync and were not found untrusted.
                var months = MonthsBetween(first, nowIso).Where(m =>
                    !manifests.ContainsKey(m.Item1) && !untrusted.Contains(m.Item1)).ToList();
                // Every month already has a manifest: nothing left to ask Tally.
                List<MonthIds>? ids = null;
                // With nothing left to check, ids is an empty list. No month is then read again,
                // and checkOk depends only on untrusted.
                if (months.Count > 0)
                {
                    say?.Invoke($"  checking which vouchers Tally still has ({months.Count} month{(months.Count == 1 ? "" : "s")})…");
                    progress?.Invoke(new Progress("check", 0, months.Count));
                    try
                    {
                        // BalanceDelayMs is handed to the id read as well.
                        ids = await ReadVoucherIdsAsync(company.Name, months, o, ct, BalanceDelayMs);
                    }
                    catch (Exception e) when (e is not OperationCanceledException)
                    {
                        // Removing vouchers needs the whole list, so a half-finished one is not used.
                        say?.Invoke($"  (voucher check stopped: {e.Message} — tried again next sync)");
                    }
                }
                else ids = [];
                // Every month checked yielded nothing at all while vouchers are saved there:
                // Tally was not being asked properly.
                if (ids is not null && ids.Count > 0
                    && ids.All(x => x.Guids.Count == 0) && ids.Sum(x => perMonth.TryGetValue(x.From, out var c) ? c : 0) > 0)
                {
                    say?.Invoke("  (Tally listed no vouchers in any month — the check is not trusted; tried again next sync)");
                    ids = null;
                }
                if (ids is not null)
                {
                    // Two ways a saved month can fall out of alignment with Tally. It LOST vouchers:
                    // ones taken back, or whose voucher type disappeared from Tally. And it GAINED
                    // vouchers Tally has which nothing saved: typically new ones entered. Either way
                    // the month is read again.
                    var lost = MonthsThatLostVouchers(ids, SavedGuids);
                    // A month that both lost and gained vouchers is kept once, under lost.
                    var gained = MonthsThatGainedVouchers(ids, SavedGuids).Where(x => !lost.Contains(x)).ToList();
                    // Sorted by yyyyMMdd key, so months are read again oldest first.
                    var again = lost.Concat(gained).OrderBy(x => x.From, StringComparer.Ordinal).ToList();
                    // Months read again get their manifest from the re-read.
                    foreach (var m in ids.Where(x => !again.Contains((x.From, x.To))))
                        manifests[m.From] = new Manifest { From = IsoOf(m.From), To = IsoOf(m.To), Guids = m.Guids };
                    if (lost.Count > 0) say?.Invoke($"  {lost.Count} month(s) lost vouchers in Tally since they were read; reading them again");
                    if (gained.Count > 0) say?.Invoke($"  {gained.Count} month(s) have vouchers in Tally not read yet; reading them again");
                    if (again.Count > 0)
                    {
                        // Each month is read over its own ISO span through onMonth, which replaces
                        // its manifest or marks it untrusted.
                        foreach (var (a, b) in again)
                            await ReadVouchersAsync(company.Name, IsoOf(a), IsoOf(b), o, onMonth, saveRaw, ct, baseTypes);
                        // Saved again because the re-read may have raised the watermark.
                        if (!changedUnchecked) state.AlterId = maxAlter;
                        Write("state.json", state);
                        // Balances are re-read from the earliest month read again.
                        var earliest = IsoOf(again.Min(a => a.From));
                        if (String.CompareOrdinal(earliest, rereadFrom!) < 0) rereadFrom = earliest;
                    }
                    // Only where nothing was left undone.
                    checkOk = untrusted.Count == 0 && again.All(l => manifests.ContainsKey(l.From));
                }
            }

            // One UTC timestamp shared by every manifest written in this sync.
            var readAt = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
            // One manifest a month, older months included; the too-big ones are left out.
            var all = manifests.Values.Where(x => x.Guids.Count <= MaxGuidsPerMonth).ToList();
            foreach (var skipped in manifests.Values.Where(x => x.Guids.Count > MaxGuidsPerMonth))
                say?.Invoke($"  ({skipped.From[..7]}: {skipped.Guids.Count} vouchers — too many to check in one go; left out)");
            // `final` only where nothing was left undone.
            if (checkOk && all.Count > 0)
            {
                // check is non-null here, because checkOk can become true only inside the
                // AllMonths branch. Final goes on the latest month's manifest, which is also
                // written last.
                foreach (var z in all) z.Request = check!.Request;
                all[^1].Final = true;
            }
            foreach (var man in all)
            {
                man.ReadAt = readAt;
                // Stored as manifests/yyyyMMdd.json, the ISO From with its hyphens removed,
                // replacing that month's earlier manifest.
                Write(Path.Combine("manifests", man.From.Replace("-", "") + ".json"), man);
            }
            // Reported to the caller only, since the property is not serialized into meta.json.
            row.CheckCompleted = checkOk;

            // Balances come after vouchers, so rereadFrom already includes the months the check
            // read again.
            await SyncBalancesAsync(company, masters, o, dir, first, now, rereadFrom!, state, say, progress, ct);

            // The balances may have stamped a new key.
            Write("state.json", state);
        }

        // Also reached with History.None. Counts then come only from disk, and meta.json is
        // rewritten with fresh master counts.
        row.VouchersPerMonth = perMonth;
        row.Vouchers = perMonth.Values.Sum();
        row.SyncedAt = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
        Write("meta.json", row);
        return row;
    }

    /// <summary>
    /// Balances by ledger and month, from the books-from start to today. What gets re-read is
    /// decided from data already on disk: missing months whole, months from
    /// <paramref name="rereadFrom"/> onwards, and the current month always. The ledger/stock-item
    /// openings or books-from date changing forces a full re-read.
    /// </summary>
    private static async Task SyncBalancesAsync(Company company, Masters masters, TallyOptions o,
        string dir, string first, DateTime now, string rereadFrom, SyncState state,
        Action<string>? say, Action<Progress>? progress, CancellationToken ct)
    {
        var bdir = Path.Combine(dir, "balances");
        // Months already saved, named by their yyyyMMdd file names.
        var have = new HashSet<string>(
            Directory.Exists(bdir)
                ? Directory.GetFiles(bdir, "*.json").Select(f => Path.GetFileNameWithoutExtension(f)!)
                : []);
        var key = BalancesKey(masters);
        // A changed key means openings, ledgers, groups or books-from changed. BalanceMonthsToRead
        // then returns every month.
        var keyChanged = state.BalancesKey != key;
        var todo = BalanceMonthsToRead(first, now, have, rereadFrom, keyChanged);
        // With nothing pending, the saved key is left as it is.
        if (todo.Count == 0) return;

        var hasItems = masters.StockItems.Count > 0;
        // Every ledger whose group is Stock-in-Hand; the balance report's stock values are
        // scoped to these.
        var stockLedgers = new HashSet<string>(masters.Ledgers
            .Where(l => string.Equals(CleanName(l.PrimaryGroup), "Stock-in-Hand", StringComparison.OrdinalIgnoreCase))
            .Select(l => NameKey(l.Name)));
        // The full month list, used only to find each month's predecessor for the stock opening.
        var allMonths = MonthsBetween(first, IsoDay(now));
        say?.Invoke($"  reading month balances ({todo.Count} month{(todo.Count == 1 ? "" : "s")})…");
        var done = 0;
        foreach (var (from, to) in todo)
        {
            progress?.Invoke(new Progress("balances", done, todo.Count, from));
            PeriodBalances bal;
            try
            {
                bal = await ReadBalancesAsync(company.Name, from, to, o, stockLedgers, hasItems, ct);
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                // Stop here, keep what saved, and do not stamp the key: the next sync re-reads
                // the months this one could not get to.
                say?.Invoke($"  (month balances stopped at {IsoOf(from)}: {e.Message} — tried again next sync)");
                return;
            }
            if (hasItems)
            {
                // Months are read oldest first, so a predecessor that was also pending has already
                // been written in this loop. A month not found in allMonths gives -1 and is
                // treated as the first. Example for the first month: openings 120.456 and 30 give
                // -150.456, which rounds to -150.46.
                var i = allMonths.FindIndex(m => m.Item1 == from);
                var prev = i > 0 ? ReadJson<PeriodBalances>(Path.Combine(bdir, allMonths[i - 1].Item1 + ".json")) : null;
                // The first month opens with the stock items' opening value; later ones with the
                // previous month's saved closing stock.
                bal.StockOpening = i <= 0 ? Math.Round(-masters.StockItems.Sum(s => s.OpeningValue) * 100) / 100
                    : prev?.StockClosing ?? 0;
            }
            // Each month is saved as soon as it is read, so a later failure keeps it.
            WriteJson(Path.Combine(bdir, from + ".json"), bal);
            done++;
            // Tally handles one report at a time; this keeps a big business's sync responsive.
            if (BalanceDelayMs > 0) await Task.Delay(BalanceDelayMs, ct);
        }
        // Stamped only after every pending month was saved. The caller then writes state.json.
        state.BalancesKey = key;
        say?.Invoke($"  {done} month balance(s) saved");
    }

    /// <summary>
    /// Which months' balances to fetch this sync, from the data on disk: missing months whole, and
    /// existing ones from <paramref name="rereadFrom"/> (the first month changed in Tally) onwards;
    /// or all of them when <paramref name="all"/> (the chart of accounts or books-from changed).
    /// The current month is among those re-read — its balances change with every day's entries.
    /// </summary>
    public static List<(string From, string To)> BalanceMonthsToRead(
        string first, DateTime today, ISet<string> have, string rereadFrom, bool all)
    {
        var months = MonthsBetween(first, IsoDay(today));
        // Re-read at least from the previous month.
        var floor = Yyyymmdd(new DateTime(today.Year, today.Month, 1).AddMonths(-1));
        // rereadFrom is ISO, so removing the hyphens gives yyyyMMdd like the month keys.
        var start = rereadFrom.Replace("-", "");
        // A later rereadFrom is pulled back to the previous month. With today 2024-06-15 and
        // rereadFrom 2024-06-15, start becomes 20240501, so May and June are read along with any
        // missing months. With rereadFrom 2024-02-10, start stays 20240210 and February onward is
        // read.
        if (String.CompareOrdinal(floor, start) < 0) start = floor;
        // Only year and month, the first six characters, are compared, so a mid-month rereadFrom
        // still includes its whole month.
        return months.Where(m => all || !have.Contains(m.Item1) || String.CompareOrdinal(m.Item1[..6], start[..6]) >= 0).ToList();
    }
}
