/*
 * Signs an alarm company into the account area. Page_Load runs on every request, including
 * postbacks. It clears the session keys used by the other pages and copies the connection string
 * and display settings from configuration into session. btnSubmit_Click looks up the stored
 * password and company name for the entered account number and compares the password. On a match
 * it stores the company name, the account number and an SQL filter fragment in session, then
 * redirects to the main page.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // These keys are wiped whenever this page loads, so simply returning here discards the
        // values of an earlier sign-in.
        Session["ACNumber"] = "";
        Session["MessageWhenDone"] = "";
        Session["AlarmNo"] = "";
        Session["ACName"] = "";
        Session["ACLimitAccounts"] = "";
        Session["LocationType"] = "";
        
        // A missing connection string or app setting name makes the indexer return null, and
        // ToString then throws during page load.
        String connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["connectionStringSQL"].ToString();

        // Other pages build their data access from this session entry, and acEditACAccount sends
        // the user back here when the entry is missing or empty.
        Session["connectionString"] = connectionString;
        Session["JurisdictionName"] = System.Configuration.ConfigurationManager.AppSettings["JurisdictionName"].ToString();
        Session["MasterBottomText"] = System.Configuration.ConfigurationManager.AppSettings["MasterPageBottomText"].ToString();

        txtAccount.Focus();
        
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // The identity values are cleared again so that a failed attempt leaves no account
            // from an earlier sign-in in session.
            Session["ACNumber"] = "";
            Session["MessageWhenDone"] = "";
            Session["AlarmNo"] = "";
            Session["ACName"] = "";
            Session["ACLimitAccounts"] = "";

            myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
            if (txtAccount.Text.Equals("") || txtPassword.Text.Equals(""))
            {
                lblFailed.Text = "Account # Invalid Account/Password";
                return;
            }

            String mAccount = txtAccount.Text, orgPassword = "";
            // The cleaned account number is used for the lookup, for the PDF file name and for
            // session. For example, "12'3" becomes "123". The " OR " replacement is
            // case-sensitive, so "A OR B" becomes "A B" but "a or b" is unchanged.
            mAccount = mAccount.Replace("'", "");
            mAccount = mAccount.Replace("--", "");
            mAccount = mAccount.Replace(" OR ", " ");

            String mName = "";
            using (OleDbConnection conn = new OleDbConnection(Session["connectionString"].ToString()))
            using (OleDbCommand cmd = new OleDbCommand("SELECT Password, CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = ?", conn))
            {
                // OleDb binds ? placeholders by position, so only the order of added parameters
                // matters, not the name.
                cmd.Parameters.AddWithValue("@AlarmNo", mAccount);
                conn.Open();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is read. If no row matches, orgPassword stays
                    // empty and the check below fails.
                    if (reader.Read())
                    {
                        orgPassword = reader["Password"].ToString();
                        mName = reader["CompanyName"].ToString();
                    }
                }
            }

            // An account whose stored password is empty can never sign in. The comparison is exact
            // and case-sensitive.
            if (orgPassword.Equals("") || orgPassword != txtPassword.Text)
            {
                lblFailed.Text = "Invalid Signon/Password";
                return;
            }

            Session["ACName"] = mName;

            myReports myPrinter = new myReports();

            String mWebPath = Server.MapPath("../web.config");
            String mFile = myPrinter.getFileName(mAccount);
            String mPDFPath = myPrinter.getPDFPath(mWebPath, mFile);
            myPrinter.blockNag(mPDFPath);

            myPrinter = null;
                        
            // Every quote was already stripped above, so for current input this doubling changes
            // nothing. It still keeps the literal well-formed.
            String mAccountLiteral = mAccount.Replace("'", "''");
            // The parentheses let other conditions be combined with this fragment without changing
            // its grouping. For example, account 123 yields (ALARM_LICENSES.MonitoredBy = '123' OR
            // ALARM_LICENSES.SoldBy = '123' OR ALARM_LICENSES.ServicedBy = '123' OR
            // ALARM_LICENSES.InstalledBy = '123').
            Session["ACLimitAccounts"] = " (ALARM_LICENSES.MonitoredBy = '" + mAccountLiteral + "' OR ALARM_LICENSES.SoldBy = '" + mAccountLiteral + "' OR ALARM_LICENSES.ServicedBy = '" + mAccountLiteral + "' OR ALARM_LICENSES.InstalledBy = '" + mAccountLiteral + "') ";
            Session["ACNumber"] = mAccount;
 

            Response.Redirect("acDefaultMain2.aspx");
        }
        catch (Exception ex)
        {
            // Any exception in the sign-in steps writes its message to the response and ends the
            // response.
            Response.Write("Error = " + ex.Message);
            Response.End();
        }

    }
}
