/*
 * Starts an online payment for the logged-in company. The first load shows the company's details
 * and balance and lists its outstanding AC invoices in grdOwed, one checkbox per row. If none are
 * outstanding, the submit button is disabled. On submit, the checked rows' invoice numbers and
 * their total are put in session as InvoicesPaid and AmountPaid, and the user moves on to
 * acOnline2.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;

public partial class ac_acOnline1 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if ((Session["ACNumber"] == null) || Session["ACNumber"].ToString().Equals(""))
        {
            Response.Redirect("Default.aspx");
        }
        // Loading runs only on the first request; on the submit postback btnSubmit_Click reads the
        // grid rows kept from this binding.
        if (!IsPostBack)
        {
            myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());

            // obtain company name
            string mCompanyName = myData.getOneField("SELECT CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", false);
            string[] mInfo = myData.getXXFields("SELECT StrNum + ' ' + FullStreet As tAddress, City, State, Zip FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", 4);

            lblAccount.Text = Session["ACNumber"].ToString();
            lblNameAddress.Text = mCompanyName + "<br>" + mInfo[0] + "<br>" + mInfo[1] + ", " + mInfo[2] + " " + mInfo[3];

            // total outstanding
            string mResult = myData.getOneField("SELECT SUM(Charge - ((payment - refund) + adjudication)) As tOwed FROM ALARM_ACTIONS WHERE Charge > 0 AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'",true);
            if (mResult.Equals(""))
            {
                mResult = "0";
            }
            lblOwed.Text = Convert.ToDouble(mResult).ToString("C");

            lblNote.Text = "";
            // determine how many true outstanding invoices on file
            OleDbDataReader myDataReader = myData.myDataReader("SELECT InvoiceNo, LetterType, Charge, charge - ((payment - refund) + adjudication) As tOwed, ActionDate FROM ALARM_ACTIONS WHERE Charge > 0 AND IsOutstanding <> 0 AND LicType = 'AC' AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'");
            // The reader only tests for rows. It is closed on both paths before the adapter reruns
            // the same query to fill the grid.
            if (!myDataReader.HasRows)
            {
                lblNote.Text = "No oustanding invoices found at this time";
                btnSubmit.Enabled = false;
                myDataReader.Close();
                return;
            }
    
            myDataReader.Close();
            OleDbDataAdapter myAdapter = myData.myDataAdapter("SELECT InvoiceNo, LetterType, Charge, charge - ((payment - refund) + adjudication) As tOwed, ActionDate FROM ALARM_ACTIONS WHERE Charge > 0 AND IsOutstanding <> 0 AND LicType = 'AC' AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'");
            
            DataSet myDataSet = new DataSet();
            myAdapter.Fill(myDataSet, "data");
            
            if (!myDataSet.Tables[0].Rows.Count.Equals(0))
            {
                grdOwed.DataSource = myDataSet;
                grdOwed.DataMember = "data";
                grdOwed.DataBind();
            }
            btnSubmit.Enabled = true;
            
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // obtain an array of the gridview
        GridViewRow[] myGVArray = new GridViewRow[grdOwed.Rows.Count];
        grdOwed.Rows.CopyTo(myGVArray, 0);

        StringBuilder sb = new StringBuilder("");
        double mTotalDue = 0.00;
        // find the checkbox and the invoiceno associated with it
        foreach (GridViewRow myRowItem in myGVArray)
        {
            CheckBox ckBox = (CheckBox)myRowItem.FindControl("ckPayNow");
            if (ckBox.Checked)
            {
                string mInvoiceNo = myRowItem.Cells[1].Text;
                string mAmtDue = myRowItem.Cells[3].Text;
                // Numbers are joined with commas and no spaces. Checking invoices 1001 (25.50) and
                // 1003 (10.00) yields "1001,1003" and a total of 35.5.
                if (sb.ToString().Equals(""))
                {
                    sb.Append(mInvoiceNo);
                }
                else
                {
                    sb.Append("," + mInvoiceNo);
                }
                mTotalDue += Convert.ToDouble(mAmtDue);
            }
        }
        // With nothing checked, the user stays on the page with a prompt and session is left
        // unchanged.
        if (sb.ToString().Equals(""))
        {
            lblNote.Text = "One or more Invoices must be selected before continuing";
            return;
        }
        Session["InvoicesPaid"] = sb.ToString();
        Session["AmountPaid"] = mTotalDue.ToString();
        Response.Redirect("acOnline2.aspx");
    }
}
