/*
 * Shows the confirmation after an alarm company's online payment: company name and address from
 * the database, the amount still owed, and the reference number, invoices and amount paid from the
 * session. The paid values are cleared once shown, so opening the page again without a new payment
 * redirects to the main page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_acOnline3 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // With no paid invoices in the session there is nothing to confirm.
            if (Session["InvoicesPaid"] == null || Session["InvoicesPaid"].ToString().Equals(""))
            {
                //WE DON'T BELONG HERE!!
                Response.Redirect("acDefaultMain2.aspx");

            }
            Session["LicType"]="AC";
            myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
            String[] aCompany = data.getXXFields(@"SELECT CompanyName As LastName, '' As FirstName FROM ALARM_COMPANIES WHERE AlarmNo = '"
                                                    + Session["ACNumber"].ToString().Replace("'", "''") + "'", 2);
            String companyName = aCompany[0];
            // A non-empty second field is appended after a comma; this query returns it as an
            // empty literal.
            if (!aCompany[1].Equals(""))
            {
                companyName = companyName + ", " + aCompany[1];
            }

            String[] aAddress = data.getXXFields(@"SELECT StrNum + ' ' + FullStreet As tAddress, City, State, Zip FROM ALARM_COMPANIES 
                                        WHERE AlarmNo = '"
                                                    + Session["ACNumber"].ToString().Replace("'", "''") + "'", 4);

            lblAccount.Text = Session["ACNumber"].ToString();
            lblNameAddress.Text = companyName + "<br>" + aAddress[0] + "<br>" + aAddress[1] + ", " + aAddress[2] + " " + aAddress[3];
            lblFAs.Text = "";
            // Sums charge minus net payment and adjudication over AC charge rows, e.g. charge 100,
            // payment 60, refund 10, adjudication 0 gives 50; an empty result is treated as 0.
            String tOwed = data.getOneField(@"SELECT SUM(Charge - ((payment - refund) + adjudication)) As tOwed 
        FROM ALARM_ACTIONS WHERE LicType ='AC' AND Charge > 0 AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", true);
            if (tOwed.Equals(""))

            { tOwed = "0"; }
            // "C" formats with the current culture's currency format.
            lblOwed.Text = Convert.ToDouble(tOwed).ToString("C");


            lblReferenceNumber.Text = Session["TransactionID"].ToString();


            lblInvoicesPaid.Text = Session["InvoicesPaid"].ToString();
            String Paid = Session["AmountPaid"].ToString();
            if (Paid.Equals(""))
            {
               
                lblTotalPaid.Text = Session["AmountPaid"].ToString();}
            else
            {
                double myPaid = Convert.ToDouble(Paid);
                lblTotalPaid.Text = myPaid.ToString("C");}
            // Cleared so a reload falls into the redirect check above.
            Session["InvoicesPaid"] = "";
            Session["AmountPaid"] = "";



        }


    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Response.Redirect("acDefaultMain2.aspx");
    }
  
}
