/*
 * Exercises the search page for each kind of search. Search picks a radio with a postback, as its
 * click would, and then posts the term. Results come as a PDF in the report window, as a CSV link,
 * or as a no-results page. Tests check that only accounts linked to the signed-in company appear,
 * partial and wildcard terms, CSV rows, account and company history, and drilldown links with
 * their not-found messages.
 */
using System.Linq;
using System.Text;
using Xunit;

public class SearchTests : Site
{
    [Fact]
    public void EachSearchKindListsOnlyTheLinkedAccountsThatMatch()
    {
        SignIn();
        foreach (var (radio, term, found) in new[] {
            ("opname", "AR1002", "AR1002"), ("opaddress", "Quick", "AR1004"), ("opaccount", "ACME-0003", "AR1003"),
            ("opstatus", "Suspended", "AR1004"), ("oplocation", "Business", "AR1002 AR1004") })
        {
            string pdf = Pdf(Search(radio, term));
            // Keeps the five known accounts that appear in the PDF, in this fixed order, so the
            // expected string is space-joined in the same order, e.g. "AR1002 AR1004".
            var listed = new[] { "AR1001", "AR1002", "AR1003", "AR1004", "AR2001" }.Where(pdf.Contains);
            Assert.Equal(found, string.Join(" ", listed));
        }
    }

    [Fact]
    public void PartialAndWildcardEntriesMatch()
    {
        SignIn();
        Assert.Contains("AR1001", Pdf(Search("opname", "AR*1")));
        Assert.DoesNotContain("AR1002", Pdf(Search("opname", "AR*1")));
        string pdf = Pdf(Search("opstatus", "Act"));             // Active, not Inactive
        Assert.Contains("AR1001", pdf);
        Assert.DoesNotContain("AR1003", pdf);
    }

    [Fact]
    public void SearchWithNoMatchSaysSo()
    {
        SignIn();
        var page = Search("opaddress", "Green");                  // exists, but is not linked
        Assert.EndsWith("/ac/acNoResults.aspx", page.Url);
        Assert.Equal("No matching records found at this time", page.Label("lblMessage"));
    }

    [Fact]
    public void CsvLinkHoldsTheSameRows()
    {
        SignIn();
        var page = Search("oplocation", "Business");
        // The link is relative to the page's folder ("../PDFs/….csv"), so the captured path is
        // fetched from the site root.
        string href = System.Text.RegularExpressions.Regex.Match(page.Html, "href=\"\\.\\./(PDFs/[^\"]+\\.csv)\"").Groups[1].Value;
        // Split on CRLF after trimming the trailing break; rows[1] and rows[2] hold the two
        // business accounts.
        var rows = Encoding.UTF8.GetString(Bytes("/" + href)).Trim().Split("\r\n");
        Assert.Equal(3, rows.Length);
        Assert.StartsWith("\"AR1002\",\"ACME-0002\",\"Jones Bakery", rows[1]);
        Assert.StartsWith("\"AR1004\"", rows[2]);
    }

    [Fact]
    public void ArHistoryOfALinkedAccountAndRefusalOfAnother()
    {
        SignIn();
        string pdf = Pdf(Search("opHistory", "AR1001"));
        Assert.Contains("C26-0001", pdf);                        // alarm
        Assert.Contains("5001", pdf);                            // invoice
        Assert.Contains("CHK-101", pdf);                         // payment
        var page = Search("opHistory", "AR2001");
        Assert.Equal("The Account AR2001 is not currently associated with your alarm company", page.Label("lblMessage"));
    }

    [Fact]
    public void CompanyHistoryShowsItsOwnInvoicesAndPayments()
    {
        SignIn();
        string pdf = Pdf(Get("/ac/acHistory.aspx"));
        Assert.Contains("Acme", pdf);
        Assert.Contains("6001", pdf);
        Assert.Contains("CHK-103", pdf);
        Assert.DoesNotContain("5001", pdf);
    }

    [Fact]
    public void DrilldownByHistoryCaseNumberAndHearing()
    {
        SignIn();
        // Drilldown answers with the PDF bytes themselves rather than a page holding a report
        // window.
        Assert.Contains("C26-0002", PdfText(Bytes("/ac/drilldown.aspx?Hist=AR1001")));
        string ccn = PdfText(Bytes("/ac/drilldown.aspx?CCN=C26-0004"));
        Assert.Contains("AR1002", ccn);
        Assert.Contains("Jones", ccn);
        Assert.Contains("No Case Number information found for C00-0000", Get("/ac/drilldown.aspx?CCN=C00-0000").Text);
        // %26 posts a literal '&', and the raw HTML must echo it entity-encoded as &amp;.
        Assert.Contains("No Case Number information found for C00&amp;1", Get("/ac/drilldown.aspx?CCN=C00%261").Html);
        Assert.Contains("Appeal", PdfText(Bytes("/ac/drilldown.aspx?Hearing=AR1001")));
        Assert.Contains("No Hearing information found for AR1002", Get("/ac/drilldown.aspx?Hearing=AR1002").Text);
    }
}
