/*
 * Shows the company dashboard for the account number in session. It lists the company's name and
 * address, the number of linked alarm accounts, their responses not marked as ignored, what those
 * accounts owe and what the company itself owes. Each figure is a separate query through one
 * myDataAccess. Queries over linked accounts append the Session["ACLimitAccounts"] text as a
 * condition.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_acDefaultMain2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if ((Session["ACNumber"] == null) || Session["ACNumber"].Equals(""))
        {
            Response.Redirect("Default.aspx");
        }
        // Headers are set only on the first load; together they date the page in the past and ask
        // browsers and proxies not to reuse a stored copy.
        if (!IsPostBack)
        {
            Response.Expires = 60;
            Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1d);
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "private");
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
        }

        myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
        // Single quotes are doubled so the account number stays one SQL string literal.
        string mCompanyName = myData.getOneField("SELECT CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", false);
        string[] mInfo = myData.getXXFields("SELECT StrNum + ' ' + FullStreet As tAddress, City, State, Zip FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", 4);

        lblAccount.Text = Session["ACNumber"].ToString();

        // mInfo is read at indexes 0 to 3 in the order the query selects them: street, city,
        // state, zip.
        lblNameAddress.Text = mCompanyName + "<br>" + mInfo[0] + "<br>" + mInfo[1] + ", " + mInfo[2] + " " + mInfo[3];

        // total number of accounts linked
        string mResult = myData.getOneField("SELECT COUNT(*) As tCnt FROM ALARM_LICENSES WHERE " + Session["ACLimitAccounts"].ToString(), true);
        lblAccounts.Text = mResult;
        mResult = myData.getOneField("SELECT COUNT(*) As tCnt FROM ALARM_LICENSES, ALARM_RESPONSES WHERE ALARM_LICENSES.AlarmNo = ALARM_RESPONSES.AlarmNo AND ALARM_RESPONSES.IgnoreAlarm = 0 AND " + Session["ACLimitAccounts"].ToString(), true);
        lblARFAs.Text = mResult;

        // total outstanding
        double mValue = Convert.ToDouble(myData.getOneField("SELECT SUM(Charge - ((payment - refund) + Adjudication)) As tOwed FROM ALARM_LICENSES, ALARM_ACTIONS WHERE ALARM_LICENSES.AlarmNo = ALARM_ACTIONS.AlarmNo AND ALARM_ACTIONS.Charge > 0 AND " + Session["ACLimitAccounts"].ToString(),true));
        lblAROutstanding.Text = mValue.ToString("C");

        // Each charge owes Charge minus net payment (payment less refund) minus adjudication, e.g.
        // charge 100, payment 60, refund 10, adjudication 20 gives 100 - (50 + 20) = 30. Only
        // company (AC) charges on the company's own number are summed here.
        double mAmtDue = Convert.ToDouble(myData.getOneField("SELECT SUM(Charge - ((payment - refund) + adjudication)) As tOwed FROM ALARM_ACTIONS WHERE Charge > 0 AND LicType = 'AC' AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", true));
        lblOwed.Text = mAmtDue.ToString("C");
    }
}
