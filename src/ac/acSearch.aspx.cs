/*
 * Searches alarm company records. ckRadioButton rebuilds the cbValues drop-down from a lookup
 * table when the status or location option is chosen. Picking a value copies it into the search
 * box. btnSubmit_Click stores the search text and a mode key in session, then redirects to the
 * results page or, for the edit option, to the account edit page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_acSearch : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The list is hidden only on the first request. After that, its visibility is carried
            // in view state and set by the handlers.
            cbValues.Visible = false;
        }

        txtSearch.Focus();
    }

    protected void ckRadioButton(object sender, EventArgs e)
    {
        try
        {
            // The list is rebuilt on every radio change and starts with a blank entry at index 0,
            // so the first real choice changes the selection. Options other than status and
            // location leave only the hidden blank entry.
            cbValues.Items.Clear();
            cbValues.Items.Add("");
            cbValues.Visible = false;

            if (opstatus.Checked)
            {
                myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
                OleDbDataReader thisRead = myData.myDataReader("SELECT LetterType FROM LU2_ALARM_LETTERS WHERE LetterUse = 'AR Status' ORDER By LetterType");
                while (thisRead.Read())
                {
                    cbValues.Items.Add(thisRead["LetterType"].ToString());
                }
                cbValues.Visible = true;
                cbValues.SelectedIndex = 0;

                thisRead.Close();
                myData = null;
            }
            else if (oplocation.Checked)
            {
                myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
                // Only license types whose needFirstName value is at most 1 are listed.
                OleDbDataReader thisRead = myData.myDataReader("SELECT LicenseType FROM LU2_LICENSE_FEE WHERE needFirstName <= 1 ORDER By LicenseType");
                while (thisRead.Read())
                {
                    cbValues.Items.Add(thisRead["LicenseType"].ToString());
                }
                cbValues.Visible = true;
                cbValues.SelectedIndex = 0;

                thisRead.Close();
                thisRead = null;
            }

            txtSearch.Focus();
        }
        catch (Exception myException)
        {
            Response.Write("An error occurred processing the radio button<br />" + myException.Message);
            Response.End();
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Ensures the hidden list does not show again if no redirect happens below.
        cbValues.Visible = false;

        // Both keys are reset first. An empty search leaves mWhich empty and redirects nowhere.
        Session["VPath"] = "";
        Session["mWhich"] = "";
        if (!txtSearch.Text.Equals(""))
        {
            // mWhich defaults to "name". If a search is typed but no option matches, no redirect
            // happens and the page simply re-renders.
            Session["mWhich"] = "name";
            Session["mSearch"] = txtSearch.Text;

            // Response.Redirect ends the request, so when options are tested in this order, the
            // first checked one decides the mode.
            if (opaccount.Checked)
            {
                Session["mWhich"] = "account";
                Response.Redirect("acResults.aspx");
            }
            if (opaddress.Checked)
            {
                Session["mWhich"] = "address";
                Response.Redirect("acResults.aspx");
            }
            if (opname.Checked)
            {
                Session["mWhich"] = "name";
                Response.Redirect("acResults.aspx");
            }
            if (opAREditOrClose.Checked)
            {
                Session["mWhich"] = "EditOrClose";
                // For this option, the search text is treated as an account number and sent to the
                // edit page rather than the results page.
                Session["AlarmNo"] = txtSearch.Text;
                Response.Redirect("acEditARAccount.aspx");
            }
            if (opHistory.Checked)
            {
                Session["mWhich"] = "History";
                Session["mSearch"] = txtSearch.Text;
                // mLicType is set only for history searches, so it may hold a stale value from an
                // earlier search in other modes.
                Session["mLicType"] = "AR";
                Response.Redirect("acResults.aspx");
            }
            if (opstatus.Checked)
            {
                Session["mWhich"] = "status";
                Response.Redirect("acResults.aspx");
            }
            if (oplocation.Checked)
            {
                Session["mWhich"] = "location";
                Response.Redirect("acResults.aspx");
            }
        }

    }
    protected void cbValues_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing the blank first entry keeps whatever text was typed; any other entry replaces
        // it.
        if (!cbValues.Text.Equals(""))
        {
            txtSearch.Text = cbValues.Text;
        }
        
    }
}
