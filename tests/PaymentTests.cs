/*
 * Pays invoices through the three online pages. Choose ticks invoices on the first page, the card
 * fields are posted on the second, and an approved charge lands on the receipt page. The gateway
 * service on its own port is asked to approve with Approve; without that call the charge comes
 * back declined, and its /charges listing shows what it received. One test rewrites web.config to
 * switch gateways and waits for the site to restart on each setting.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class PaymentTests : Site
{
    static readonly string Gateway = Base.Substring(0, Base.LastIndexOf(':')) + ":8183";

    /// <summary>
    /// Blocks until the post answers; a non-success status throws and fails the test.
    /// </summary>
    static void Approve() => new HttpClient().PostAsync(Gateway + "/approve", null).Result.EnsureSuccessStatusCode();

    /// <summary>
    /// Tests override one field by appending a pair with the same name: Submit applies pairs in
    /// order, so the later value wins.
    /// </summary>
    static readonly (string, string)[] Card = { ("c1txtCCNumber", "4111111111111111"), ("txtCVV", "123"), ("cbMonth", "12 - December"),
        ("txtCCLastName", "Doe"), ("txtCCFirstName", "Jane"), ("txtCCAddress", "100 Main St"), ("txtCCCity", "Springfield"),
        ("txtCCState", "IL"), ("c1txtZip", "62701"), ("btnSubmit", "Pay now") };

    // ticks the first `count` invoices on acOnline1 and returns acOnline2
    Page Choose(int count)
    {
        var page = Get("/ac/acOnline1.aspx");
        // Finds checkbox names ending in ckPayNow in page order and ticks the first count of them,
        // so Take(0) ticks none. The names found already contain '$', so Submit posts them
        // unprefixed.
        var boxes = Regex.Matches(page.Html, "name=\"([^\"]*ckPayNow)\"").Select(m => (m.Groups[1].Value, "on")).Take(count);
        return Submit(page, boxes.Append(("btnSubmit", "Continue")).ToArray());
    }

    [Fact]
    public void ApprovedPaymentPaysTheInvoicesAndShowsTheReceipt()
    {
        SignIn();
        Approve();
        // An address holding '&' checks that the value reaches the gateway intact through form
        // encoding.
        var receipt = Submit(Choose(2), Card.Append(("txtCCAddress", "Unit 2 & 3, 100 Main St")).ToArray());
        Assert.EndsWith("/ac/acOnline3.aspx", receipt.Url);
        Assert.Contains("\"BillingAddress\": \"Unit 2 & 3, 100 Main St\"", new HttpClient().GetStringAsync(Gateway + "/charges").Result);
        string transaction = receipt.Label("lblReferenceNumber");
        Assert.Matches("^TX\\d+$", transaction);
        Assert.Equal("6001,6002", receipt.Label("lblInvoicesPaid"));
        // Payment rows of 150 and 50 sum to the $200.00 label.
        Assert.Equal("$200.00", receipt.Label("lblTotalPaid"));
        Assert.Equal("6001|150|0\n6002|80|0", Sql("SELECT InvoiceNo, payment, IsOutstanding FROM ALARM_ACTIONS WHERE LicType = 'AC' ORDER By InvoiceNo"));
        Assert.Equal($"6001|150|{transaction}\n6002|50|{transaction}", Sql("SELECT InvoiceNo, Amount, TransactionID FROM ALARM_PAYMENTS WHERE PaymentMethod = 'Online' ORDER By InvoiceNo"));
        Assert.Contains("Invoices: 6001,6002", Sql("SELECT Notes FROM ALARM_NOTES WHERE LetterType = 'Online Payment' AND ReminderDate = CURRENT_DATE + 1"));
        Assert.Equal("$0.00", Get("/ac/acDefaultMain2.aspx").Label("lblOwed"));
    }

    [Fact]
    public void DeclinedPaymentLeavesEverythingUnpaid()
    {
        SignIn();
        // No Approve call here, so the gateway declines.
        var page = Submit(Choose(1), Card);
        Assert.Equal("Error = Transaction declined", page.Label("lblError"));
        Assert.Equal("0", Sql("SELECT COUNT(*) FROM ALARM_PAYMENTS WHERE PaymentMethod = 'Online'"));
        Assert.Equal("$200.00", Get("/ac/acDefaultMain2.aspx").Label("lblOwed"));
    }

    [Fact]
    public void MissingFieldsAndNoInvoiceAreRefused()
    {
        SignIn();
        Assert.Equal("One or more Invoices must be selected before continuing", Choose(0).Label("lblNote"));
        var page = Choose(1);
        // Both refusals post from the same second page, each with only one field emptied.
        Assert.Equal("City required", Submit(page, Card.Append(("txtCCCity", "")).ToArray()).Label("lblError"));
        Assert.Equal("Credit Card # required", Submit(page, Card.Append(("c1txtCCNumber", "")).ToArray()).Label("lblError"));
        Assert.Equal("0", Sql("SELECT COUNT(*) FROM ALARM_PAYMENTS WHERE PaymentMethod = 'Online'"));
    }

    // writes the test site's settings and waits until the site has restarted on them (its sessions are gone)
    void Configure(string config, string content)
    {
        SignIn();
        File.WriteAllText(config, content);
        // Polls up to 120 times at half-second steps, about a minute, until the dashboard sends
        // back to sign-in, which means the session opened by SignIn is gone. If time runs out, the
        // method returns anyway.
        for (int i = 0; i < 120 && !Restarted(); i++) Thread.Sleep(500);
    }

    // a request cut off while the site restarts means it has not restarted yet
    bool Restarted()
    {
        try { return Get("/ac/acDefaultMain2.aspx").Url.EndsWith("/ac/Default.aspx"); }
        catch (AggregateException) { return false; }
    }

    [Fact]
    public void PointAndPayAndAuthorizeNetEachApprove()
    {
        string config = Path.Combine(SiteDir, "web.config"), original = File.ReadAllText(config);
        try
        {
            foreach (var gateway in new[] { "PointAndPay", "AuthorizeNet" })
            {
                // Resets invoice 6001 to unpaid, so each gateway pass has the same invoice to pay.
                Sql("UPDATE ALARM_ACTIONS Set payment = 0, IsOutstanding = 1 WHERE InvoiceNo = 6001");
                Configure(config, original.Replace("value=\"Link2Gov\"", "value=\"" + gateway + "\""));
                // The restart dropped the session, so a new sign-in is needed before paying.
                SignIn();
                Approve();
                var receipt = Submit(Choose(1), Card);
                Assert.EndsWith("/ac/acOnline3.aspx", receipt.Url);
                Assert.Equal(receipt.Label("lblReferenceNumber"), Sql("SELECT TransactionID FROM ALARM_PAYMENTS WHERE PaymentMethod = 'Online' ORDER By Payment_ID DESC LIMIT 1"));
                // Splitting the listing on "}, {" isolates the newest charge, which must name the
                // gateway's lower-case path.
                Assert.Contains("\"/" + gateway.ToLower() + "\"", new HttpClient().GetStringAsync(Gateway + "/charges").Result.Split("}, {").Last());
            }
        }
        finally
        {
            // Runs even when an assertion fails, restoring the settings and waiting for that
            // restart too.
            Configure(config, original);
        }
    }
}
