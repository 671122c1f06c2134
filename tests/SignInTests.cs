/*
 * Signs in with the sample company's account and checks the dashboard counts and sums. It then
 * checks refusals: pages opened before sign-in send to the start or sign-in page, and a wrong
 * password, an unknown account and an empty password each get their message. A failed attempt
 * leaves no session behind. The privacy and root pages open without signing in.
 */
using Xunit;

public class SignInTests : Site
{
    [Fact]
    public void SignInShowsTheDashboardFiguresOfTheSampleData()
    {
        var page = SignIn();
        Assert.EndsWith("/ac/acDefaultMain2.aspx", page.Url);
        Assert.Contains("Acme Alarm Co", page.Label("lblNameAddress"));
        Assert.Contains("Springfield, IL 62701", page.Text);
        Assert.Equal("4", page.Label("lblAccounts"));          // AR1001-AR1004, not AR2001
        Assert.Equal("5", page.Label("lblARFAs"));             // one of AR1001's is ignored, AR2001's not linked
        Assert.Equal("$130.00", page.Label("lblAROutstanding"));
        Assert.Equal("$200.00", page.Label("lblOwed"));
    }

    [Fact]
    public void WrongOrEmptyPasswordIsRefused()
    {
        // with no session yet, pages send the browser to the start and sign-in pages
        Assert.Equal(Base + "/Default.aspx", Get("/ac/acEditARAccount.aspx").Url);
        Assert.EndsWith("/ac/Default.aspx", Get("/ac/acReset.aspx").Url);
        Assert.Equal("Invalid Signon/Password", SignIn("AC100", "wrong").Label("lblFailed"));
        Assert.Equal("Invalid Signon/Password", SignIn("AC999", "secret123").Label("lblFailed"));
        // An empty password answers with a different message from the wrong-password cases.
        Assert.Equal("Account # Invalid Account/Password", SignIn("AC100", "").Label("lblFailed"));
        Assert.EndsWith("/ac/Default.aspx", Get("/ac/acDefaultMain2.aspx").Url);
    }

    [Fact]
    public void PrivacyAndRootPagesOpen()
    {
        Assert.Contains("Privacy Statement", Get("/privacy.aspx").Text);
        Assert.Contains("ac/Default.aspx", Get("/").Html);
    }
}
