/*
 * Produces the PDF requested by the company and shows it in c1rpt. A non-empty Session["mWhich"]
 * selects search mode. In that mode, "History" builds a one-line history of one linked account,
 * and any other value builds an account list plus an optional CSV; both clear mWhich and mSearch
 * afterwards. An empty mWhich selects report mode, which reads the report name, dates, count and
 * option left by acReports.aspx and calls the matching myReports method. Every PDF uses a file
 * name derived from the company number, and an empty result from the generator means nothing was
 * produced.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ac_acResults : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // mWhich must be present in session. acReports.aspx sets it to empty, which routes to the
        // report branch below.
        if (!Session["mWhich"].ToString().Equals(""))
        {
            myReports myReport = null;
            csvFile.NavigateUrl = "";
            csvFile.Visible = false;

            // History mode checks that the searched account belongs to the company before
            // generating anything.
            if (Session["mWhich"].ToString().Equals("History"))
            {
                // do history report
                try
                {
                    myReport = new myReports();

                    myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());

                    // The lookup returns mSearch only if that account also matches the
                    // ACLimitAccounts condition, so an account outside the company's linked set
                    // comes back empty.
                    string mAlarmNo = myData.getOneField("SELECT AlarmNo FROM ALARM_LICENSES WHERE AlarmNo = '" + Session["mSearch"].ToString().Replace("'", "''") + "' AND " + Session["ACLimitAccounts"].ToString(), false);
                    if (mAlarmNo.Equals(""))
                    {
                        myData = null;
                        Session["Error"] = "The Account " + Session["mSearch"].ToString() + " is not currently associated with your alarm company";
                        // The user is sent to acNoResults.aspx with the reason in
                        // Session["Error"].
                        Response.Redirect("acNoResults.aspx");
                        return;
                    }
          
                    string mACNumber = Session["ACNumber"].ToString();

                    // obtain the path to save the PDF file in
                    string mWEBPath = Server.MapPath("../web.config");
                    string mFileName = myReport.getFileName(mACNumber);
                    string mVPath = myReport.getPDFPath(mWEBPath, mFileName);

                    // change the HistoryType parameter to reflect the type of report you want to do
                    myHistory mHistory = new myHistory(myData);
                    Session["dtFrom"] = "";
                    Session["dtThru"] = "";
                    // The history covers the searched account under license type AR, not the
                    // company's own number, while the PDF file name still comes from the company
                    // number.
                    string mResult = mHistory.doHistory("<Default>",myHistory.HistoryOrder.AlarmNo,myHistory.HistoryType.one_line_all_cases, Session["mSearch"].ToString(), "AR", null, 0, "", "", true, true, true, true, true, true, true, true, true, true, true, true, true, false, false, 0, mVPath, false, false);
                    if (!mResult.Equals(""))
                    {
                        string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                        c1rpt.ContentUrl = pdfUrl;
                    }
                    myData = null;
                }
                catch (Exception p)
                {
                    // Errors here are shown inside the viewer rather than ending the response.
                    c1rpt.Controls.Add(new LiteralControl("An error occurred preparing this report<br />" + p.Message));
                }
            }
            else
            {
                //search for specific person.
                try
                {
                    myReport = new myReports();

                    //return a string that passes back the selected search, and the report
                    string mSearch = Session["mSearch"].ToString();
                    string mWhich = Session["mWhich"].ToString();
                    string connectionString = Session["connectionString"].ToString();
                    string mACNumber = Session["ACNumber"].ToString();

                    // obtain the path to save the PDF file in
                    string mWEBPath = Server.MapPath("../web.config");
                    string mFileName = myReport.getFileName(mACNumber);
                    string mVPath = myReport.getPDFPath(mWEBPath, mFileName);

                    // Here mResult is treated as the path of the produced file: a non-empty value
                    // both shows the PDF and locates the CSV.
                    string mResult = myReport.accountsList(mSearch, mWhich, connectionString, mVPath, Session["ACLimitAccounts"].ToString());
                    if (!mResult.Equals(""))
                    {
                        string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                        c1rpt.ContentUrl = pdfUrl;

                        // derive the CSV file
                        string csvFileName = System.IO.Path.ChangeExtension(mResult, ".csv");
                        if (System.IO.File.Exists(csvFileName))
                        {
                            csvFile.NavigateUrl = "../PDFs/" + mFileName + ".csv";
                            csvFile.Visible = true;
                            csvFile.Text = "Download CSV File";
                        }
                    }
                    else
                    {
                        // The search values are cleared here because the redirect ends the request
                        // before the clearing at the end of this branch.
                        Session["mWhich"] = "";
                        Session["mSearch"] = "";
                        Session["Error"] = "No matching records found at this time";
                        Response.Redirect("acNoResults.aspx");
                    }
                }
                catch (Exception exe)
                {
                    // Unlike the other failures, a search error replaces the whole page with the
                    // message and ends the response.
                    Response.Write("An error occurred performing the search<br />Error = " + exe.Message);
                    Response.End();
                }
            }
            // Clearing both values means a reload of this page falls into the report branch
            // instead of repeating the search.
            Session["mWhich"] = "";
            Session["mSearch"] = "";
            myReport = null;
        }
        else
        {
            // All five keys must be present, since they are read before the try block;
            // acReports.aspx sets them on submit.
            string mReport = Session["mReport"].ToString();
            string mFrom = Session["dtFrom"].ToString();
            string mThru = Session["dtThru"].ToString();
            string mCount = Session["iCnt"].ToString();
            string mGLE = Session["GLE"].ToString();

            try
            {
                // obtain the necessary variables
                string mACNumber = Session["ACNumber"].ToString();
                string connectionString = Session["connectionString"].ToString();
          
                myReports myPrinter = new myReports();
                myDataAccess myData = new myDataAccess(connectionString);

                // determine the type of report
                string mWEBPath = "";
                string mFileName = "";
                string mVPath = "";
                string mResult = "";
                mWEBPath = Server.MapPath("../web.config");
                mFileName = myPrinter.getFileName(mACNumber);
                mVPath = myPrinter.getPDFPath(mWEBPath, mFileName);
                // Each case passes the company's ACLimitAccounts condition except Escrow_Report,
                // which takes the company number and no dates.
                switch (mReport)
                {
                    case "Alarm_Statistics":
                        Session["dtFrom"] = mFrom;
                        Session["dtThru"] = mThru;
                        mResult = myPrinter.alarmStats("<Default>",mFrom, mThru, mVPath, connectionString, Session["ACLimitAccounts"].ToString());
                        break;
                    case "Top_Offenders":
                        Session["dtFrom"] = mFrom;
                        Session["dtThru"] = mThru;

                        // The option becomes the comparison handed to topOffenders with the count.
                        // GE with a count of 10 gives " >= " and "10"; any other option gives " =
                        // ".
                        string mLE = " = ";
                        if (mGLE.Equals("GE"))
                        {
                            mLE = " >= ";
                        }
                        mResult = myPrinter.topOffenders("<Default>", mFrom, mThru, mVPath, connectionString, mCount, mLE,Session["ACLimitAccounts"].ToString(), Session["LocationType"].ToString(), false);
                        break;
               
                    case "Workload_Snapshot":
                        mResult = myPrinter.workloadSnapshot("<Default>", mFrom, mThru, mVPath, connectionString, Session["ACLimitAccounts"].ToString());
                        break;
                    
                    case "Delinquent_Accounts":
                        mResult = myPrinter.delinquentAccounts("<Default>", mFrom, mThru, mVPath, connectionString, Session["ACLimitAccounts"].ToString());
                        break;
                    
                    case "Aging_Report":
                        mResult = myPrinter.agingReport("<Default>", mFrom, mThru, mVPath, connectionString, Session["ACLimitAccounts"].ToString());
                        break;
                    
                    case "Escrow_Report":
                        mResult = myPrinter.escrowReport("<Default>", mACNumber, mVPath, connectionString);
                        break;
                    
                    case "Payment_Tally":
                        mResult = myPrinter.paymentTally("<Default>", mFrom, mThru, mVPath, connectionString, Session["ACLimitAccounts"].ToString());
                        break;

                    // An unknown report name yields an empty result and so the no-data message.
                    default:
                        mResult = "";
                        break;
                }
                myPrinter = null;

                if (!mResult.Equals(""))
                {
                    string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                    c1rpt.ContentUrl = pdfUrl;
                }
                else
                {
                    // The message panel replaces whatever c1rpt held, since its controls are
                    // cleared first.
                    System.Web.UI.WebControls.Panel myPanel = new System.Web.UI.WebControls.Panel();
                    myPanel.Style["Font-Size"] = "20px";
                    myPanel.Style["HorizontalAlign"] = "center";
                    System.Web.UI.WebControls.Label errorLabel = new Label();
                    errorLabel.Text = "No matching data found for the requested report";

                    myPanel.Controls.Add(errorLabel);
                    c1rpt.Controls.Clear();
                    c1rpt.Controls.Add(myPanel);
                }
            }
            catch (Exception myError)
            {
                c1rpt.Controls.Add(new LiteralControl("An error occurred preparing this report<br />" + myError.Message));
            }
        }




    }
}
