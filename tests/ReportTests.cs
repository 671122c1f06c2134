/*
 * Runs each report from the reports page and reads the PDF in its report window. Run selects the
 * report with a postback that sets __EVENTTARGET, as the list box's script would, then posts the
 * dates and any extra fields from the page that answered. Tests check that only linked accounts
 * are counted, the at-least and exactly options of the offenders report, and the no-data message
 * for an empty range.
 */
using System;
using Xunit;

public class ReportTests : Site
{
    /// <summary>
    /// Day(0) is today and Day(30) thirty days back, written as two-digit month, two-digit day and
    /// four-digit year, the format the date fields are given.
    /// </summary>
    static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("MM/dd/yyyy");

    Page Run(string report, string from, string thru, params (string, string)[] more)
    {
        // This post only changes the selected report; the dates go in a second post built from the
        // page it returns.
        var page = Submit(Get("/ac/acReports.aspx"), ("lbReports", report), ("__EVENTTARGET", P + "lbReports"));
        var fields = new System.Collections.Generic.List<(string, string)> { ("c1dtFrom", from), ("c1dtThru", thru), ("btnSubmit", "Run") };
        fields.AddRange(more);
        return Submit(page, fields.ToArray());
    }

    [Fact]
    public void EachReportShowsFiguresOfTheLinkedAccounts()
    {
        SignIn();
        string stats = Pdf(Run("Alarm_Statistics", Day(30), Day(0)));
        Assert.Matches(@"AR1001\s+Smith\s+Residential\s+2\s+1", stats);
        Assert.DoesNotContain("AR2001", stats);
        Assert.DoesNotContain("AR1003", stats);                  // its alarm is 100 days old
        Assert.Matches(@"Alarms:\s+5\s+\(ignored\s+1\)\s+Invoices:\s+1\s+totaling\s+50.00\s+Payments:\s+1\s+totaling\s+20.00",
            Pdf(Run("Workload_Snapshot", Day(30), Day(0))));
        string delinquent = Pdf(Run("Delinquent_Accounts", Day(365), Day(0)));
        Assert.Contains("$130.00", delinquent);
        Assert.DoesNotContain("5003", delinquent);               // paid
        Assert.Matches(@"AR1001\s+Smith\s+30.00\s+0.00\s+0.00\s+0.00\s+AR1002\s+Jones\s+Bakery\s+0.00\s+100.00",
            Pdf(Run("Aging_Report", "", "")));
        Assert.Contains("$25.00", Pdf(Run("Escrow_Report", "", "")));
        Assert.Contains("$95.00", Pdf(Run("Payment_Tally", Day(365), Day(0))));
        Assert.Contains("$20.00", Pdf(Run("Payment_Tally", Day(30), Day(0))));
    }

    [Fact]
    public void TopOffendersAtLeastOrExactlyTheCount()
    {
        SignIn();
        // GE with count 2 takes accounts with two or more alarms in the range, while EQ with count
        // 1 below takes exactly one, which swaps which accounts appear.
        string atLeast = Pdf(Run("Top_Offenders", Day(365), Day(0), ("c1txtCnt", "2"), ("cbOptions", "GE")));
        Assert.Contains("AR1001", atLeast);
        Assert.Contains("AR1002", atLeast);
        Assert.DoesNotContain("AR1003", atLeast);
        string exactly = Pdf(Run("Top_Offenders", Day(365), Day(0), ("c1txtCnt", "1"), ("cbOptions", "EQ")));
        Assert.Contains("AR1003", exactly);
        Assert.DoesNotContain("AR1001", exactly);
    }

    [Fact]
    public void ARangeWithNoActivityHasNoData()
    {
        SignIn();
        foreach (var report in new[] { "Alarm_Statistics", "Payment_Tally", "Delinquent_Accounts", "Workload_Snapshot" })
            Assert.Contains("No matching data found for the requested report", Run(report, "01/01/2001", "01/31/2001").Text);
    }
}
