/*
 * Lets the company pick a report and its parameters, then hands them to acResults.aspx through
 * session. Choosing a report posts back and sets default dates and which inputs show. Submitting
 * stores the report, dates, count and option in session and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ac_acReports : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load runs on every request, postbacks included, before the list and button events. It
    /// therefore hides the count and option inputs each time, and the selection handler shows them
    /// again for Top_Offenders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        cbOptions.Visible = false;
        c1txtCnt.Visible = false;

        Session["dtFrom"] = "";
        Session["dtThru"] = "";
        Session["VPath"] = "";
        // Clearing mWhich makes acResults take its report branch rather than its search branch.
        Session["mWhich"] = "";
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (lbReports.SelectedIndex.Equals(-1))
        {
            return;
        }

        // store the selected values in session variables.
        Session["mReport"] = lbReports.SelectedItem.Value;
        Session["dtFrom"] = c1dtFrom.Text;
        Session["dtThru"] = c1dtThru.Text;
        // Count and option are stored for every report; acResults uses them only for
        // Top_Offenders.
        Session["iCnt"] = c1txtCnt.Value.ToString();
        Session["GLE"] = cbOptions.SelectedItem.Value;

        Response.Redirect("acResults.aspx");

    }
    protected void lbReports_SelectedIndexChanged(object sender, EventArgs e)
    {
        string mReport = lbReports.SelectedItem.Value;
        // Most reports default to the 30 days before today through today. Aging_Report shows empty
        // date inputs, and Escrow_Report hides them.
        switch (mReport)
        {
            case "Workload_Snapshot":
                c1dtFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
                c1dtThru.Text = DateTime.Today.ToShortDateString();
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            case "Alarm_Statistics":
                c1dtFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
                c1dtThru.Text = DateTime.Today.ToShortDateString();
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            case "Delinquent_Accounts":
                c1dtFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
                c1dtThru.Text = DateTime.Today.ToShortDateString();
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            case "Aging_Report":
                c1dtFrom.Text = null;
                c1dtThru.Text = null;
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            case "Escrow_Report":
                c1dtFrom.Text = null;
                c1dtThru.Text = null;
                c1dtFrom.Visible = false;
                c1dtThru.Visible = false;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            case "Payment_Tally":
                c1dtFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
                c1dtThru.Text = DateTime.Today.ToShortDateString();
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = false;
                cbOptions.Visible = false;
                break;
            // Top_Offenders also shows a count, defaulting to 10, and the option list set to its
            // first entry, which acResults turns into an = or >= comparison.
            case "Top_Offenders":
                c1dtFrom.Text = DateTime.Today.AddDays(-30).ToShortDateString();
                c1dtThru.Text = DateTime.Today.ToShortDateString();
                c1dtFrom.Visible = true;
                c1dtThru.Visible = true;
                c1txtCnt.Visible = true;
                cbOptions.Visible = true;
                cbOptions.SelectedIndex = 0;
                c1txtCnt.Value = 10;
                break;
            // Any other value leaves the inputs as Page_Load left them.
            default:
                break;
        }
    
    }
}
