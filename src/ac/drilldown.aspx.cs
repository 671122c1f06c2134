/*
 * Serves drill-down links. The first query-string key picks a hearing, case-number or
 * account-history PDF, and its value names what to build. Each handler generates the PDF under a
 * file name derived from the company number in session, then redirects the browser straight to
 * that file. Responses end through Redirect or Response.End, so each handler lets
 * ThreadAbortException through and turns other errors into a plain message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ac_Drilldown : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString.Count > 0)
        {
            // The key is the text before the first "=". For example, "Hist=12345&x=1" gives
            // "Hist", and the value "12345" comes from the first parameter. Keys other than Hist,
            // CCN and Hearing do nothing.
            string mRequested = Request.QueryString.ToString();
            string[] mReport = mRequested.Split("=".ToCharArray());
            string mFieldVal = mReport[0];
            string mValue = Request.QueryString[0].ToString();

            switch (mFieldVal)
            {
                case "Hist":
                    doHistory(mValue);
                    break;
                case "CCN":
                    doCCN(mValue);
                    break;
                case "Hearing":
                    doHearing(mValue);
                    break;
                default:
                    break;
            }
        }
    }
    protected void doHearing(string mPassedIn)
    {
        // EXAMINE THE QUERYSTRING PASSED TO US, AND SIMPLY DISPLAY THE PDF THAT RESULTS
        try
        {
            // supply the individual with the appropriate pdf file
            string mACNumber = Session["ACNumber"].ToString();
            myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
            myReports myPrinter = new myReports();

            // obtain the path to save the PDF file in
            string mWEBPath = Server.MapPath("../web.config");
            string mFileName = myPrinter.getFileName(mACNumber);
            string mVPath = myPrinter.getPDFPath(mWEBPath, mFileName);

            // doHearing returns an empty string when there is nothing to print; that case is
            // reported as text with the value HTML-encoded.
            string mResult = myPrinter.doHearing(mPassedIn, myData, mVPath);
            if (!mResult.Equals(""))
            {
                string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                // Redirect with true ends the request by throwing ThreadAbortException. The first
                // catch rethrows it so the general catch does not answer a successful redirect
                // with an error.
                Response.Redirect(pdfUrl, true);
            }
            else
            {
                Response.Write("No Hearing information found for " + Server.HtmlEncode(mPassedIn));
                Response.End();
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Rethrown so that ending the response is not reported as an error.
            throw;
        }
        catch (Exception er)
        {
            // Other failures are written as plain text with the exception message, then the
            // response ends.
            Response.Write("An error occurred returning the requested PDF document\r\n" + er.Message);
            Response.End();
        }
    }
    protected void doCCN(string mPassedIn)
    {
        // EXAMINE THE QUERYSTRING PASSED TO US, AND SIMPLY DISPLAY THE PDF THAT RESULTS
        try
        {
            // supply the individual with the appropriate pdf file
            string mACNumber = Session["ACNumber"].ToString();
            myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
            myReports myPrinter = new myReports();

            // obtain the path to save the PDF file in
            string mWEBPath = Server.MapPath("../web.config");
            string mFileName = myPrinter.getFileName(mACNumber);
            string mVPath = myPrinter.getPDFPath(mWEBPath, mFileName);

            // Unlike doHearing, this handler and doHistory empty the session date range before
            // printing.
            Session["dtFrom"] = "";
            Session["dtThru"] = "";

            // mPassedIn goes to doCaseNo as given; only a non-empty result is followed by the
            // redirect to the PDF.
            string mResult = myPrinter.doCaseNo(mPassedIn, myData, mVPath);
            myData = null;
            myPrinter = null;
            if (!mResult.Equals(""))
            {
                string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                Response.Redirect(pdfUrl, true);
            }
            else
            {
                Response.Write("No Case Number information found for " + Server.HtmlEncode(mPassedIn));
                Response.End();
            }

        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception er)
        {
            Response.Write("An error occurred returning the requested PDF document\r\n" + er.Message);
            Response.End();
        }

    }
    protected void doHistory(string mPassedIn)
    {
        // EXAMINE THE QUERYSTRING PASSED TO US, AND SIMPLY DISPLAY THE PDF THAT RESULTS
        try
        {

            // supply the individual with the appropriate pdf file
            string mACNumber = Session["ACNumber"].ToString();
            myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
            myReports myPrinter = new myReports();

            // obtain the path to save the PDF file in
            string mWEBPath = Server.MapPath("../web.config");
            string mFileName = myPrinter.getFileName(mACNumber);
            string mVPath = myPrinter.getPDFPath(mWEBPath, mFileName);

            Session["dtFrom"] = "";
            Session["dtThru"] = "";

            myHistory myHistory = new myHistory(myData);

            // The value is treated as an alarm account number under license type AR, with the same
            // condensed detail history type acHistory uses for the company's own account.
            string mResult = myHistory.doHistory("<Default>", myHistory.HistoryOrder.AlarmNo, myHistory.HistoryType.person_detail_condensed, mPassedIn, "AR", null, 0, "", "", true, true, true, true, true, true, false, true, true, true, true, true, true, false, false, 0, mVPath, false, false);
            // When no history is produced nothing is written, so the request finishes with the
            // page's normal rendering and no message.
            if (!mResult.Equals(""))
            {
                string pdfUrl = "../PDFs/" + mFileName + ".pdf";
                Response.Redirect(pdfUrl, true);
            }
            myData = null;
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception er)
        {
            Response.Write("An error occurred returning the requested PDF document\r\n" + er.Message);
            Response.End();
        }

    }
}
