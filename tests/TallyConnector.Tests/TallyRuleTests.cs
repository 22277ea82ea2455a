// The rules the Tally jobs rest on, through the real parsers and range logic.
using System.Net;
using System.Text;
using TallyConnector.Core.Store;
using TallyConnector.Core.Tally;

namespace TallyConnector.Tests;

public class TallyRuleTests
{
    [Fact]
    public void AnswersDecodeFromUtf16WithOrWithoutBomAndFromUtf8()
    {
        // Each encoding must decode to the same text: UTF-16 LE with the FF FE mark, UTF-16
        // without it, and UTF-8. The é checks that a non-ASCII character survives each one.
        Assert.Equal("<A>é</A>", TallyClient.DecodeAnswer([0xFF, 0xFE, .. Encoding.Unicode.GetBytes("<A>é</A>")]));
        Assert.Equal("<A>é</A>", TallyClient.DecodeAnswer(Encoding.Unicode.GetBytes("<A>é</A>")));
        Assert.Equal("<A>é</A>", TallyClient.DecodeAnswer(Encoding.UTF8.GetBytes("<A>é</A>")));
    }

    [Fact]
    public async Task AnUnreadUtf16RequestIsSentAgainAsUtf8AndLaterOnesStayUtf8()
    {
        var port = Net.FreePort();
        var sent = new List<bool>();
        // A request whose first byte is 0xFF counts as UTF-16 and is answered with a single space,
        // which the client treats as unread. Other requests get a one-group collection, and every
        // request's encoding is recorded in order.
        using var l = Net.Scripted(port, b => { var u16 = b.Length > 1 && b[0] == 0xFF; lock (sent) sent.Add(u16); return u16 ? " " : "<ENVELOPE><COLLECTION><GROUP NAME=\"G\"><GUID>1</GUID></GROUP></COLLECTION></ENVELOPE>"; });
        try
        {
            // Utf16Requests is static. After the blank answer the client resends the request as
            // UTF-8 and clears the flag, so the second read is UTF-8 too, giving true, false,
            // false. The finally sets it back to true for other tests.
            TallyClient.Utf16Requests = true;
            var o = new TallyOptions("127.0.0.1", port);
            Assert.Single(await TallyClient.ReadGroupsAsync("C", o, null, null));
            Assert.False(TallyClient.Utf16Requests);
            await TallyClient.ReadGroupsAsync("C", o, null, null);
            Assert.Equal([true, false, false], sent);
        }
        finally { TallyClient.Utf16Requests = true; }
    }

    [Fact]
    public async Task ARefusedFetchIsAskedAgainWithTheBasicFields()
    {
        var port = Net.FreePort();
        // Any request naming ISREVENUE is refused with a line error, so the group must come from a
        // retry without that field. The result has its name and primary group, and IsRevenue is
        // null.
        using var l = Net.Scripted(port, b => TallyClient.DecodeAnswer(b).Contains("ISREVENUE")
            ? "<ENVELOPE><LINEERROR>Unknown field ISREVENUE</LINEERROR></ENVELOPE>"
            : "<ENVELOPE><COLLECTION><GROUP NAME=\"Sundry Debtors\"><GUID>g1</GUID><_PRIMARYGROUP>Current Assets</_PRIMARYGROUP></GROUP></COLLECTION></ENVELOPE>");
        var g = Assert.Single(await TallyClient.ReadGroupsAsync("C", new TallyOptions("127.0.0.1", port), null, null));
        Assert.Equal(("Sundry Debtors", "Current Assets", null), (g.Name, g.PrimaryGroup, g.IsRevenue));
        // The changed-voucher read treats a refusal as a failure, never as "nothing changed".
        var other = Net.FreePort();
        using var refuse = Net.Scripted(other, _ => "<ENVELOPE><LINEERROR>No</LINEERROR></ENVELOPE>");
        // Both a changed-since read that gets a line error and ParseVoucherIds throw
        // InvalidDataException. ParseVoucherIds does so for a line error and for an HTML answer
        // alike.
        await Assert.ThrowsAsync<InvalidDataException>(() => TallyClient.ReadChangedSinceAsync("C", "2026-04-01", "2026-12-18", 5, new TallyOptions("127.0.0.1", other)));
        Assert.Throws<InvalidDataException>(() => TallyClient.ParseVoucherIds("<ENVELOPE><LINEERROR>x</LINEERROR></ENVELOPE>"));
        Assert.Throws<InvalidDataException>(() => TallyClient.ParseVoucherIds("<html>busy</html>"));
    }

    [Fact]
    public void ImportAnswersSucceedOnlyWithoutErrorsAndNameTheirReasons()
    {
        // Success needs no errors and carries LASTVCHID as the voucher id. Line errors are
        // trimmed, repeats dropped and joined with " · ", so "A", " A ", "B" gives "A · B".
        // Without line errors the error count is reported, and an empty answer gets a fixed
        // message.
        Assert.Equal(new ImportResult(true, null, "17"), TallyWriter.ParseResponse("<RESPONSE><CREATED>1</CREATED><ERRORS>0</ERRORS><LASTVCHID>17</LASTVCHID></RESPONSE>"));
        Assert.Equal("A · B", TallyWriter.ParseResponse("<RESPONSE><CREATED>1</CREATED><ERRORS>1</ERRORS><LINEERROR>A</LINEERROR><LINEERROR> A </LINEERROR><LINEERROR>B</LINEERROR></RESPONSE>").Error);
        Assert.Equal("Tally reported 2 error(s) and created nothing.", TallyWriter.ParseResponse("<RESPONSE><CREATED>0</CREATED><ERRORS>2</ERRORS></RESPONSE>").Error);
        Assert.StartsWith("Tally did not create the voucher and gave no reason.", TallyWriter.ParseResponse("").Error);
    }

    [Fact]
    public void MonthRangesClipToTheirEndsAndStartFromTheFirstGap()
    {
        // The first and last months are clipped to the given dates, and February 2024 ends on the
        // 29th. A start after the end gives no months.
        Assert.Equal([("20240115", "20240131"), ("20240201", "20240229"), ("20240301", "20240310")], TallyClient.MonthsBetween("2024-01-15", "2024-03-10"));
        Assert.Empty(TallyClient.MonthsBetween("2024-03-01", "2024-02-01"));
        var today = new DateTime(2024, 6, 15);
        // With no saved start, months saved through December 2023 give 2024-01-01, the first gap.
        // With every month to June saved, the start is 2024-05-01, the month before today's. A
        // saved start is returned as given, and History.None gives 2023-04-01, the earliest saved
        // month.
        var toDecember = TallyClient.MonthsBetween("2023-04-01", "2023-12-31").Select(m => m.Item1).ToHashSet();
        Assert.Equal("2024-01-01", LocalStore.VoucherStart(null, today, toDecember, LocalStore.History.All));
        var all = TallyClient.MonthsBetween("2023-04-01", "2024-06-15").Select(m => m.Item1).ToHashSet();
        Assert.Equal("2024-05-01", LocalStore.VoucherStart(null, today, all, LocalStore.History.All));
        Assert.Equal("2024-06-01", LocalStore.VoucherStart("2024-06-01", today, new HashSet<string>(), LocalStore.History.All));
        Assert.Equal("2023-04-01", LocalStore.VoucherStart(null, today, all, LocalStore.History.None));
        // Of the three saved months, the false flag gives only May and June, and true gives all
        // three.
        Assert.Equal(["20240501", "20240601"], LocalStore.BalanceMonthsToRead("2024-04-01", today, new HashSet<string> { "20240401", "20240501", "20240601" }, "2024-06-15", false).Select(m => m.From));
        Assert.Equal(3, LocalStore.BalanceMonthsToRead("2024-04-01", today, new HashSet<string> { "20240401", "20240501", "20240601" }, "2024-06-15", true).Count);
        // No saved months give null, and one saved month with no watermark gives 0.
        Assert.Null(LocalStore.ChangedSinceFrom(null, []));
        Assert.Equal(0, LocalStore.ChangedSinceFrom(null, ["20240401"]));
    }

    [Fact]
    public void MonthsThatLostOrGainedVouchersAreFoundIgnoringCase()
    {
        // Ids are compared ignoring case. January lost "B", February gained "C" because "a"
        // matches the saved "A", and March is in neither list even though its saved ids include an
        // empty one.
        var tally = new List<TallyClient.MonthIds> { new("20240101", "20240131", ["A"]), new("20240201", "20240229", ["a", "C"]), new("20240301", "20240331", ["D"]) };
        var saved = new Dictionary<string, string[]> { ["20240101"] = ["A", "B"], ["20240201"] = ["A"], ["20240301"] = ["D", ""] };
        IEnumerable<string> Saved(string m) => saved.TryGetValue(m, out var g) ? g : [];
        Assert.Equal([("20240101", "20240131")], LocalStore.MonthsThatLostVouchers(tally, Saved));
        Assert.Equal([("20240201", "20240229")], LocalStore.MonthsThatGainedVouchers(tally, Saved));
    }
}
