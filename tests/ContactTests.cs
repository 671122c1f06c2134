/*
 * Drives the contact form and reads the mail log in the run directory. A full submission must add
 * a line for each field to the log. A missing name or a malformed address must show its validation
 * message and leave the log's length unchanged.
 */
using System.IO;
using System.Threading;
using Xunit;

public class ContactTests : Site
{
    static string MailLog => File.ReadAllText(Path.Combine(RunDir, "mail.log"));

    [Fact]
    public void ContactFormSendsItsMail()
    {
        var page = Submit(Get("/contactUs.aspx"), ("txtName", "Al Jones"), ("txtAddress", "1 Oak St"), ("txtPhoneNo", "555-1234"),
            ("txtEmail", "al@jones.test"), ("txtComments", "Please call me about AR1001"), ("btnSubmit", "Send"));
        Assert.Equal("Your eMail has been sent", page.Label("lblComment"));
        // Waits before reading the log so that a write finishing just after the page answers is
        // still seen.
        Thread.Sleep(500);
        string log = MailLog;
        foreach (var text in new[] { "To: alarms@springfield.test", "Name: Al Jones", "Address: 1 Oak St", "Phone: 555-1234", "eMail: al@jones.test", "Comments: Please call me about AR1001" })
            Assert.Contains(text, log);
    }

    [Fact]
    public void EmptyNameOrBadAddressSendsNothing()
    {
        int before = MailLog.Length;
        var form = Get("/contactUs.aspx");
        Assert.Contains("Name is required", Submit(form, ("txtName", ""), ("txtEmail", "a@b.test"), ("btnSubmit", "Send")).Text);
        Assert.Contains("eMail address is not valid", Submit(form, ("txtName", "Al"), ("txtEmail", "not-an-address"), ("btnSubmit", "Send")).Text);
        // Same pause as above, so a late write would still change the length being compared.
        Thread.Sleep(500);
        Assert.Equal(before, MailLog.Length);
    }
}
