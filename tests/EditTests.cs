/*
 * Signs in as the sample company and edits through the account pages, then checks the page answers
 * and the rows read back with psql. Contact edits must reappear in a reloaded form and add a
 * related-name row. An account edit must reach the license, action and audit tables and its
 * registration PDF. Closing must set the status and write action and note rows. An unlinked
 * account must be refused. The password page must answer each mistake before the new password
 * works.
 */
using Xunit;

public class EditTests : Site
{
    [Fact]
    public void CompanyDetailsAndContactsSaveAndShowAgain()
    {
        SignIn();
        var page = Submit(Get("/ac/acEditACAccount.aspx"), ("txtPhone1", "217-555-9999"), ("txtEmail", "new@acme.test"),
            ("txtC1Phone1", "217-555-8888"), ("txtC2LastName", "Newman"), ("txtC2FirstName", "Nina"), ("btnSubmit", "Save"));
        Assert.Equal("Update completed", page.Label("lblDone"));
        // A fresh GET rather than the post's answer, so the values shown must have come from what
        // was saved.
        var form = Form(Get("/ac/acEditACAccount.aspx").Html);
        Assert.Equal("217-555-9999", form[P + "txtPhone1"]);
        Assert.Equal("new@acme.test", form[P + "txtEmail"]);
        Assert.Equal("217-555-8888", form[P + "txtC1Phone1"]);
        Assert.Equal("Newman", form[P + "txtC2LastName"]);
        // Sql returns psql's unaligned output, with columns joined by '|' and rows by newlines, so
        // one row of two columns reads "Contact|AC".
        Assert.Equal("Contact|AC", Sql("SELECT PersonType, LicType FROM ALARM_RELATED_NAMES WHERE LastName = 'Newman'"));
    }

    [Fact]
    public void AccountEditIsSavedAuditedAndPrintedOnItsRegistrationForm()
    {
        SignIn();
        // The edit-or-close search opens the account's edit form, and the name check shows it was
        // filled from that account.
        var page = Search("opAREditOrClose", "AR1002");
        Assert.Equal("Jones Bakery", Form(page.Html)[P + "txtLastName"]);
        page = Submit(page, ("txtPhone1", "217-555-7777"), ("txtComments", "new alarm panel"), ("txtRPPhone2", "217-555-6666"), ("btnSubmit", "Save"));
        Assert.EndsWith("/ac/ACUserRegFormPreview.aspx", page.Url);
        string form = Pdf(page);
        Assert.Contains("217-555-7777", form);
        Assert.Contains("panel", form);
        Assert.Equal("217-555-7777|new alarm panel|AC100", Sql("SELECT Phone1, Comments, UpdatedBy FROM ALARM_LICENSES WHERE AlarmNo = 'AR1002'"));
        Assert.Equal("Updated by AC", Sql("SELECT LetterType FROM ALARM_ACTIONS WHERE AlarmNo = 'AR1002' AND ActionDate = CURRENT_DATE"));
        // Each audit row reads table, field, old, new and changed-by joined by '|'. An empty old
        // value gives two bars side by side, as for phone2. No lastname row shows that fields
        // posted unchanged are not audited.
        string audit = Sql("SELECT TableName, FieldName, OldValue, NewValue, ChangedBy FROM ALARM_AUDIT_TRAIL WHERE AlarmNo = 'AR1002' ORDER By Audit_ID");
        Assert.Contains("Main Table|phone1|217-555-1002|217-555-7777|AC: AC100", audit);
        Assert.Contains("Names Table|phone2||217-555-6666|AC: AC100", audit);
        Assert.DoesNotContain("|lastname|", audit);
        // an account with no responsible party on file saves too
        page = Submit(Search("opAREditOrClose", "AR1003"), ("txtPhone2", "217-555-3333"), ("btnSubmit", "Save"));
        Assert.EndsWith("/ac/ACUserRegFormPreview.aspx", page.Url);
        Assert.Equal("217-555-3333", Sql("SELECT Phone2 FROM ALARM_LICENSES WHERE AlarmNo = 'AR1003'"));
    }

    [Fact]
    public void ClosingAnAccountMarksItClosed()
    {
        SignIn();
        // "on" is what a browser posts for a ticked checkbox with no value attribute.
        var page = Submit(Search("opAREditOrClose", "AR1004"), ("ckCloseAccount", "on"), ("btnSubmit", "Save"));
        Assert.Equal("Account Status change Completed", page.Label("lblMessageWhenDone"));
        Assert.Equal("Closed", Sql("SELECT CurrentStatus FROM ALARM_LICENSES WHERE AlarmNo = 'AR1004'"));
        Assert.Equal("Account closed online by: AC100", Sql("SELECT Comments FROM ALARM_ACTIONS WHERE LetterType = 'Closed by AC' AND AlarmNo = 'AR1004'"));
        Assert.Contains("AR1004 was closed online", Sql("SELECT Notes FROM ALARM_NOTES WHERE LetterType = 'Closed Account'"));
    }

    [Fact]
    public void AnAccountNotLinkedCannotBeEdited()
    {
        SignIn();
        var page = Search("opAREditOrClose", "AR2001");
        Assert.Equal("The Account AR2001 is not currently associated with your alarm company", page.Label("lblMessage"));
    }

    [Fact]
    public void PasswordChangeAnswersEachMistakeThenSignsInWithTheNewOne()
    {
        SignIn();
        var page = Get("/ac/acReset.aspx");
        // Every attempt reposts the form as first loaded, changing only the three password fields,
        // so no attempt depends on the page an earlier one returned.
        Page Change(string current, string next, string again) =>
            Submit(page, ("txtPassword", current), ("txtNewPassword", next), ("txtNewPassword2", again), ("btnSubmit", "Change"));
        Assert.Equal("Password requires minimum 8 characters.", Change("secret123", "short", "short").Label("lblNote"));
        Assert.Equal("New password must match verification", Change("secret123", "longpassword1", "longpassword2").Label("lblNote"));
        Assert.Equal("Unable to verify current password", Change("wrong", "longpassword1", "longpassword1").Label("lblNote"));
        Assert.Equal("Password Changed", Change("secret123", "longpassword1", "longpassword1").Label("lblNote"));
        // After the change, the old password lands back on the sign-in page and the new one
        // reaches the dashboard.
        Assert.EndsWith("/ac/Default.aspx", SignIn("AC100", "secret123").Url);
        Assert.EndsWith("/ac/acDefaultMain2.aspx", SignIn("AC100", "longpassword1").Url);
    }
}
